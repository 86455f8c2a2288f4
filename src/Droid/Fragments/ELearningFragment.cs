/*
 * Builds a fixed eLearning screen: a header text and five course rows, each with a picture, a
 * title and a description, added to a linear list inflated in OnCreateView. LoadViews defines the
 * courses, and CreateRow inflates each row and wires a click that opens the course's web address
 * through an ACTION_VIEW intent. The list container must be found before LoadViews runs, since the
 * header and the rows are added to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DorlaTor.Droid.Base;
using DorlaTor.Model.WordPress;
using DorlaTor.Droid.Fragments.Bpp;
using Android.Text;

namespace DorlaTor.Droid.Fragments
{
    public class ELearningFragment : BaseFragment
    {
        private GridView grid;
        private LinearLayout listll;
        /// <summary>
        /// Picked by row position, one picture per course in the order LoadViews adds them; the
        /// five entries cover positions 0 to 4.
        /// </summary>
        int[] pictures = { Resource.Drawable.elearning_comply, Resource.Drawable.elearning_privacyworld, Resource.Drawable.trade_association, Resource.Drawable.elearning_jointpurchase, Resource.Drawable.elearning_gifts_hospitalities_expenses };
        public static ELearningFragment NewInstance()
        {

            var frag = new ELearningFragment();
            return frag;
        }

        
        private void LoadViews()
        {
            if (Activity == null) return;
            // A null app menu list stops the whole build, header included.
            if (MyApp.Instance.Menu.Items == null) return;
            CreateHeader();

            List<MenuItem> objectList = new List<MenuItem>();
            objectList.Add(new MenuItem {
                Title = "COMPLY",
                Description = "Develop a deeper understanding of DalnoVel's values - Lead and Do What's Right. Learn about the fundaments of DalnoVel's Business Practice Policy. Be able to apply our ethics and compliance rules in day-to-day works and know where to find more help.",
                Link = "https://learn.dalnovel.example/Course/5f8478e80cd8583183271685/",
            });
            objectList.Add(new MenuItem {
                Title = "Privacy World",
                Description = "To support the implementation of the DalnoVel Data Privacy Policy and give guidance on what kind of challenges the digitalization creates for us, how to handle personal data in your work and how to avoid data breaches.",
                Link = "https://learn.dalnovel.example/Course/57d12a1d4a10185243cd1e2b/"
            });
            objectList.Add(new MenuItem
            {
                Title = "Trade Associations",
                Description = "This eLearning is intended to go through DalnoVel’s policies regarding trade associations from a competition law perspective. It will help you understand what to keep in mind when contemplating joining a trade association and participating in meetings organized by a trade association.",
                Link = "https://learn.dalnovel.example/Course/5ba881494a10182569ce50cc/",
            });
            objectList.Add(new MenuItem
            {
                Title = "Joint Purchasing",
                Description = "This eLearning is intended to provide you with a basic understanding of what to keep in mind when considering entering into a joint purchasing agreement.",
                Link = "https://learn.dalnovel.example/Course/5ef0a2226b39e03b3251c0e4/",
            });
            objectList.Add(new MenuItem
            {
                Title = "Gifts, hospitalities and expenses",
                Description = "Learn the rules for receiving from and providing gifts, hospitalities and expenses (GHE) to external parties.",
                Link = "https://learn.dalnovel.example/Course/5cf5349794c31f2be53e9144",
            });


            int pos = 0;
            // The captured pos counts 0 to 4 in list order and chooses both the layout and the
            // picture.
            objectList.ForEach(item => CreateRow(item, pos++));
        }

        private void CreateHeader()
        {
            var header = Activity.LayoutInflater.Inflate(Resource.Layout.youtubeRowHeaderLayout, null, false);
            TextView textView = header.FindViewById<TextView>(Resource.Id.contenttitle);
            textView.TextFormatted = Html.FromHtml("To spread the knowledge and train in the ethics and compliance area we provide eLearning in those areas, which you can find here.");
            listll.AddView(header);
        }

        private void CreateRow(MenuItem item, int pos)
        {
            Android.Views.View view;
            // Rows 0, 2 and 4 use the picture layout and rows 1 and 3 the other; both layouts must
            // contain the three ids looked up below, since the results are used unchecked.
            if (pos % 2 == 0)
            {
                view = Activity.LayoutInflater.Inflate(Resource.Layout.youtubeRowDrawableLayoutPic, null, false);
            }
            else
            {
                view = Activity.LayoutInflater.Inflate(Resource.Layout.youtubeRowDrawableLayoutNoPic, null, false);
            }

            ImageView image = view.FindViewById<ImageView>(Resource.Id.image_view);
            image.SetImageResource(pictures[pos]);

            TextView title = view.FindViewById<TextView>(Resource.Id.contenttitle);
            title.Text = item.Title;
            TextView description = view.FindViewById<TextView>(Resource.Id.content);
            description.Text = item.Description;

            view.Click += (a, b) =>
            {
                // Every course in this list has a Link, so a click always opens it in the app that
                // handles ACTION_VIEW.
                var uri = Android.Net.Uri.Parse(item.Link);
                var intent = new Intent(Intent.ActionView, uri);
                StartActivity(intent);
            };


            listll.AddView(view);
        }

        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // The header and the rows are rebuilt from scratch each time the view is created.
            View view = inflater.Inflate(Resource.Layout.genericList, container, false);
            listll = view.FindViewById<LinearLayout>(Resource.Id.list);
            LoadViews();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The title is Learn, with false in the back-button slot, as in ContactsFragment.
            ShowTitle("Learn", false);
        }
    }
}
