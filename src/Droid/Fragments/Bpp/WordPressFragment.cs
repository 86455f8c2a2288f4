/*
 * Shows one menu item's page. The view is built empty; a background thread then fetches the page
 * by the item's ObjectId while a progress dialog shows, and the result is put into the views on
 * the UI thread. A null response shows a connection toast instead. A page with a PDF link gets a
 * button that passes the link to an app that can view it.
 */
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using DorlaTor.Model.WordPress;
using DorlaTor.Net;
using DorlaTor.Net.Wordpress;
using FFImageLoading;
using FFImageLoading.Views;

namespace DorlaTor.Droid.Fragments.Bpp
{
    /// <summary>
    /// A menu item's page: its featured image, its text and, where it has one, a button for its PDF.
    /// </summary>
    public class WordPressFragment : MenuItemFragment
    {
        private ImageViewAsync image;
        private TextView content;
        private LinearLayout listll;

        public static WordPressFragment NewInstance(MenuItem menuItem, bool showBack)
        {
            return Create<WordPressFragment>(menuItem, showBack);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RestoreState(savedInstanceState);
            View view = inflater.Inflate(Resource.Layout.WordPressFragment, container, false);
            image = view.FindViewById<ImageViewAsync>(Resource.Id.image_view);
            content = view.FindViewById<TextView>(Resource.Id.content);
            listll = view.FindViewById<LinearLayout>(Resource.Id.list);

            // Loading starts from OnCreateView, so a screen made again after a rotation fetches
            // the page anew using the restored item.
            LoadWithDialog();
            return view;
        }

        private void LoadWithDialog()
        {
            ShowProgress();
            new Thread(() =>
            {
                MyResponse result = WebClientWP.GetInstance().GetPage(menuItem.ObjectId, menuItem);
                // A fragment that has left its activity while the request ran has no Activity, so
                // its result is dropped.
                if (Activity == null) return;
                Activity.RunOnUiThread(() =>
                {
                    HideProgress();
                    if (result == null)
                    {
                        Toast.MakeText(Activity, Resource.String.connection_error, ToastLength.Long).Show();
                        return;
                    }
                    // The result is cast to Page, so GetPage must put a Page in Result.
                    ShowPage((Page)result.Result);
                });
            }).Start();
        }

        private void ShowPage(Page page)
        {
            content.TextFormatted = Html.FromHtml(page.Html);
            // Without an image link the image view stays empty.
            if (page.ImageLink != null)
                ImageService.Instance.LoadUrl(page.ImageLink).Into(image);

            if (page.PdfLink != null)
            {
                // The button goes into the list below the text, and its handler opens the link
                // with a VIEW intent.
                var pdfBtn = AddNoIconButton(listll, "PDF", false);
                pdfBtn.Click += (a, b) =>
                {
                    var uri = Android.Net.Uri.Parse(page.PdfLink);
                    var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                };
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            ShowTitle(menuItem.Title, showBack);
        }
    }
}
