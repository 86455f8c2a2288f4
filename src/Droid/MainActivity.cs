/*
 * Sets up the launcher screen. Each bar button puts its screen into the content frame on the back
 * stack, and the language button opens the language picker. Before anything loads, a language has
 * to be stored, either one taken from the system locales or one picked by the user. After that,
 * the menu and the version info are fetched one after the other on a background thread behind a
 * progress dialog. Then, on the UI thread, the root menu fills the frame and a version prompt may
 * show.
 */
using System.Threading;
using Android.App;
using Android.OS;
using Android.Widget;
using DorlaTor.Application;
using DorlaTor.Droid.Fragments;
using DorlaTor.Droid.Fragments.Bpp;
using DorlaTor.Droid.Podcasts;
using DorlaTor.Droid.Util;
using DorlaTor.Model;
using DorlaTor.Net;
using DorlaTor.Net.Wordpress;
using DorlaTor.Util;

namespace DorlaTor.Droid
{
    /// <summary>
    /// The start screen: the content frame that shows each screen, and the bar that opens them.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true)]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MainActivity);

            // Home shows the menu held by MyApp.Instance, as it stands when the button is tapped.
            FindViewById<Button>(Resource.Id.home).Click += (a, b) => ShowFragment(MenuItemsFragment.NewInstance(MyApp.Instance.Menu, false));
            FindViewById<Button>(Resource.Id.videos).Click += (a, b) => ShowFragment(YoutubeFragment.NewInstance(YoutubeFragment.Mode.Videos, false));
            FindViewById<Button>(Resource.Id.podcasts).Click += (a, b) => ShowFragment(YoutubeFragment.NewInstance(YoutubeFragment.Mode.Podcasts, false));
            FindViewById<Button>(Resource.Id.learn).Click += (a, b) => ShowFragment(ELearningFragment.NewInstance());
            FindViewById<Button>(Resource.Id.contacts).Click += (a, b) => ShowFragment(ContactsFragment.NewInstance());
            FindViewById<Button>(Resource.Id.documents).Click += (a, b) => ShowFragment(PdfFragment.NewInstance());
            // The bar's picker passes the current selection and, like the start-up picker, calls
            // StoreLanguage, so a new choice is stored and the menu loads again.
            FindViewById<Button>(Resource.Id.language).Click += (a, b) =>
                new LanguageSelectionDialog().PopUpLanguageSelectionDialog(this, true, StoreLanguage, MyApp.Instance.SelectedLanguage);

            // With no supported system language and none stored, the user picks one before anything loads.
            if (LanguageDroid.StoreLanguageAccordingToSystemIfNotSetYet(this))
            {
                LoadMenu();
            }
            else
            {
                // The start-up picker preselects the first entry, index 0.
                new LanguageSelectionDialog().PopUpLanguageSelectionDialog(this, false, StoreLanguage, 0);
            }
        }

        private void StoreLanguage(int index)
        {
            // The picked index is looked up in languagesCodesStoredInDevice, so row i of the
            // dialog stands for entry i of that array.
            new MyStorage().Put(MyStorage.Value.Language, Language.languagesCodesStoredInDevice[index]);
            LoadMenu();
        }

        private void LoadMenu()
        {
            LanguageDroid.LoadLanguage(this);
            var progress = ProgressDialog.Show(this, null, GetString(Resource.String.dialog_loading), true);
            new Thread(() =>
            {
                MyResponse menu = WebClientWP.GetInstance().GetMenu();
                // The version request runs only after the menu request has returned, and the UI is
                // updated once, after both.
                MyResponse version = WebClientWP.GetInstance().GetVersion(DeviceType.Android);
                RunOnUiThread(() =>
                {
                    progress.Dismiss();
                    // Without a menu the frame stays empty and any version result is ignored.
                    if (menu == null)
                    {
                        Toast.MakeText(this, Resource.String.connection_error, ToastLength.Long).Show();
                        return;
                    }
                    // A failed version request does not stop the menu from showing.
                    if (version != null)
                    {
                        CheckVersion((AppVersion)version.Result);
                    }
                    // The root menu is not put on the back stack, so back from it finishes the
                    // activity.
                    FragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, MenuItemsFragment.NewInstance(MyApp.Instance.Menu, false)).Commit();
                });
            }).Start();
        }

        private void CheckVersion(AppVersion version)
        {
            // With Version 3 and Mandatory 4, the prompt has no button and cannot be cancelled, so
            // it stays open; with Version 4, Mandatory 4 and Available 5, a dismissible notice
            // shows instead.
            if (MyApp.Version < version.Mandatory)
            {
                new Android.Support.V7.App.AlertDialog.Builder(this)
                    .SetMessage("This version is no longer supported. Please update the app.")
                    .SetCancelable(false)
                    .Show();
            }
            else if (MyApp.Version < version.Available)
            {
                new Android.Support.V7.App.AlertDialog.Builder(this)
                    .SetMessage("A new version of the app is available.")
                    .SetPositiveButton(Android.Resource.String.Ok, null)
                    .Show();
            }
        }

        /// <summary>
        /// A bar screen replaces the one shown, and back brings that one again.
        /// </summary>
        private void ShowFragment(Fragment fragment)
        {
            // Each bar screen goes on the back stack, so back returns to the screen shown before
            // it.
            FragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, fragment).AddToBackStack(null).Commit();
        }
    }
}
