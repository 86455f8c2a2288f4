/*
 * Builds a fixed contact screen: a header text and three rows, each with a picture, a title and a
 * description, added to a linear list inflated in OnCreateView. LoadViews creates the row data,
 * and CreateRow inflates each row and wires its click. A row with a link opens it through an
 * ACTION_VIEW intent. A row without one searches the app-wide menu in MyApp.Instance.Menu.Items
 * for a matching entry and swaps in a fragment for it. The list container must be found before
 * LoadViews runs, because the header and the rows are added to it.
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
    public class ContactsFragment : BaseFragment
    {
        private GridView grid;
        private LinearLayout listll;
        /// <summary>
        /// Indexed by row position in CreateRow, so it needs at least as many entries as LoadViews
        /// adds rows; the three rows here use indexes 0 to 2.
        /// </summary>
        int[] pictures = { Resource.Drawable.contact, Resource.Drawable.speakup, Resource.Drawable.contactus };
        public static ContactsFragment NewInstance()
        {

            var frag = new ContactsFragment();
            return frag;
        }

        
        private void LoadViews()
        {
            if (Activity == null) return;
            // Without the menu list nothing is built, not even the header; the click handlers of
            // the first two rows search this list.
            if (MyApp.Instance.Menu.Items == null) return;
            CreateHeader();

            List<MenuItem> objectList = new List<MenuItem>();
            objectList.Add(new MenuItem {
                Title = "Contact Ethics and Compliance",
                Description = "If you have a question or would like to ask for guidance on any topic related to Ethics and Compliance, please send a message to us.",
                Link = null
            });
            // No Link is set, so it stays null and a click takes the menu search path.
            objectList.Add(new MenuItem {
                Title = "Speak Up",
                Description = "We welcome every employee, suppliers and customers to use our grievance channel. Click on the picture to the right."
            });
            objectList.Add(new MenuItem
            {
                Title = "Contact Us",
                Description = "Use the form to contact us in DalnoVel in general or in a specific area.",
                Link = "https://www.dalnovel.example/en/contact-us",
            });


            int pos = 0;
            // pos is captured and incremented on each call, so the rows get 0, 1 and 2 in list
            // order; that number picks both the layout and the picture.
            objectList.ForEach(item => CreateRow(item, pos++));
        }

        private void CreateHeader()
        {
            var header = Activity.LayoutInflater.Inflate(Resource.Layout.youtubeRowHeaderLayout, null, false);
            TextView textView = header.FindViewById<TextView>(Resource.Id.contenttitle);
            textView.TextFormatted = Html.FromHtml("Unethical, illegal, or irresponsible behaviour can cause serious loss or harm to an organisation and its employees, customers, and other stakeholders. Please contact us through the channels below.");
            listll.AddView(header);
        }

        private void CreateRow(MenuItem item, int pos)
        {
            Android.Views.View view;
            // Even positions use the picture layout and odd ones the other, so rows 0 and 2 differ
            // from row 1. Both layouts must hold image_view, contenttitle and content, since the
            // lookups below are used without null checks.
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
                if (item.Link == null)
                {
                    // The title comparison ignores case because ToLower is applied to both sides;
                    // the menu entry is then found by a link containing ".com/contact".
                    if (item.Title.ToLower() == "Contact Ethics and Compliance".ToLower())
                    {
                        foreach (MenuItem mi in MyApp.Instance.Menu.Items)
                        {
                            if (mi.Link != null && mi.Link.Contains(".com/contact"))
	                        {
                                // An entry with sub-items opens as a menu list, and one without
                                // sub-items opens as a WordPress page.
                                if (mi.Items != null)
                                {
                                    ReplaceFragment(MenuItemsFragment.NewInstance(mi, true), true);
                                }
                                else
                                {
                                    ReplaceFragment(WordPressFragment.NewInstance(mi, true), true);
                                }
	                        }
                        }
                    }
                    // Speak Up is matched by title rather than by link, on menu entries whose
                    // title is non-null and contains "speak up" in any case.
                    if (item.Title.ToLower().Contains("speak up")) {
                        foreach (MenuItem mi in MyApp.Instance.Menu.Items)
                        {
                            if (mi.Title != null && mi.Title.ToLower().Contains("speak up"))
                            {
                                if (mi.Items != null)
                                {
                                    ReplaceFragment(MenuItemsFragment.NewInstance(mi, true), true);
                                }
                                else
                                {
                                    ReplaceFragment(WordPressFragment.NewInstance(mi, true), true);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A row with a link hands the address to whatever app handles ACTION_VIEW,
                    // such as a browser.
                    var uri = Android.Net.Uri.Parse(item.Link);
                    var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                }
            };


            listll.AddView(view);
        }

        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view itself;
            // the header and rows are rebuilt each time the view is created.
            View view = inflater.Inflate(Resource.Layout.genericList, container, false);
            listll = view.FindViewById<LinearLayout>(Resource.Id.list);
            LoadViews();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The second argument is false here; YoutubeFragment fills the same slot with its
            // showBackButton flag.
            ShowTitle("Contacts", false);
        }
    }
}
