using Android.App;
using Android.OS;
using Android.Widget;
using Firebase.Analytics;

namespace DorlaTor.Droid.Base
{
    /// <summary>
    /// What every screen shares: navigation in the activity's content frame, the title, buttons,
    /// the progress dialog and analytics.
    /// </summary>
    public class BaseFragment : Fragment
    {
        private ProgressDialog progress;
        private string className4Firebase;

        /// <summary>
        /// Shows the fragment in the content frame; on the back stack, back brings this screen again.
        /// </summary>
        public void ReplaceFragment(Fragment fragment, bool addToBackStack)
        {
            FragmentTransaction transaction = Activity.FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.content_frame, fragment);
            if (addToBackStack)
            {
                transaction.AddToBackStack(null);
            }
            transaction.Commit();
        }

        public void ShowTitle(string title, bool showBackButton)
        {
            Activity.Title = title;
            Activity.ActionBar.SetDisplayHomeAsUpEnabled(showBackButton);
        }

        public void ResetTitle()
        {
            ShowTitle(GetString(Resource.String.app_name), false);
        }

        /// <summary>
        /// Adds a text button to the list; alternative picks the second button style.
        /// </summary>
        public Button AddNoIconButton(LinearLayout list, string text, bool alternative)
        {
            var button = (Button)Activity.LayoutInflater.Inflate(alternative ? Resource.Layout.ItemButton2 : Resource.Layout.ItemButton, list, false);
            button.Text = text;
            list.AddView(button);
            return button;
        }

        public void ShowProgress()
        {
            progress = ProgressDialog.Show(Activity, null, GetString(Resource.String.dialog_loading), true);
        }

        public void HideProgress()
        {
            if (progress != null)
            {
                progress.Dismiss();
                progress = null;
            }
        }

        /// <summary>
        /// The screen name analytics gets instead of the class name.
        /// </summary>
        public void OverrideClassName4Firebase(string name)
        {
            className4Firebase = name;
        }

        public override void OnResume()
        {
            base.OnResume();
            FirebaseAnalytics.GetInstance(Activity).SetCurrentScreen(Activity, className4Firebase ?? GetType().Name, null);
        }

        public void LogEvent(Activity activity, string category, string title, string id)
        {
            Bundle bundle = new Bundle();
            bundle.PutString(FirebaseAnalytics.Param.ContentType, category);
            bundle.PutString(FirebaseAnalytics.Param.ItemName, title);
            bundle.PutString(FirebaseAnalytics.Param.ItemId, id);
            FirebaseAnalytics.GetInstance(activity).LogEvent(FirebaseAnalytics.Event.SelectContent, bundle);
        }
    }
}
