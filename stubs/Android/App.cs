// Stand-in for Mono.Android's Android.App: the application, activities with their content view, title
// and fragments, dialogs, services and notifications, and the attributes Xamarin reads from them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Stubs;

namespace Android.App
{
    public class Application : Context
    {
        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public virtual void OnCreate()
        {
        }
    }

    public class Activity : Context
    {
        internal readonly List<Dialog> Dialogs = new List<Dialog>();
        internal bool Resumed;
        View contentView;

        public Activity()
        {
            LayoutInflater = new LayoutInflater(this);
            FragmentManager = new FragmentManager(this);
            ActionBar = new ActionBar();
        }

        public string Title { get; set; }

        public ActionBar ActionBar { get; private set; }

        public LayoutInflater LayoutInflater { get; private set; }

        public FragmentManager FragmentManager { get; private set; }

        public bool IsFinishing { get; private set; }

        /// <summary>
        /// The views the activity shows, below the title (a stand-in hook).
        /// </summary>
        public View ContentView
        {
            get { return contentView; }
        }

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnResume()
        {
            Resumed = true;
        }

        public void SetContentView(int layoutResID)
        {
            contentView = LayoutInflater.Inflate(layoutResID, null, false);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return contentView == null ? null : contentView.FindViewById<T>(id);
        }

        /// <summary>
        /// Runs the action now on the UI thread, else queues it for the UI thread.
        /// </summary>
        public void RunOnUiThread(Action action)
        {
            Device.Post(action);
        }

        /// <summary>
        /// Pops the fragment back stack; with nothing on it the activity finishes.
        /// </summary>
        public virtual void OnBackPressed()
        {
            if (FragmentManager.BackStackEntryCount > 0)
                FragmentManager.PopBackStack();
            else
                Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        /// <summary>
        /// Whether the up arrow shows beside the title (a stand-in hook).
        /// </summary>
        public bool HomeAsUp { get; private set; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            HomeAsUp = showHomeAsUp;
        }
    }

    public class Fragment : Java.Lang.Object
    {
        public Activity Activity { get; internal set; }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public void StartActivity(Intent intent)
        {
            Activity.StartActivity(intent);
        }

        public string GetString(int resId)
        {
            return Activity.GetString(resId);
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        readonly Dictionary<int, Fragment> shown = new Dictionary<int, Fragment>();
        readonly Stack<Tuple<int, Fragment, Fragment>> backStack = new Stack<Tuple<int, Fragment, Fragment>>();

        internal FragmentManager(Activity activity)
        {
            this.activity = activity;
        }

        public int BackStackEntryCount
        {
            get { return backStack.Count; }
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentById(int id)
        {
            Fragment fragment;
            return shown.TryGetValue(id, out fragment) ? fragment : null;
        }

        /// <summary>
        /// Takes back the last transaction put on the back stack: its fragment goes, and the one it
        /// replaced makes its view again.
        /// </summary>
        public void PopBackStack()
        {
            var entry = backStack.Pop();
            entry.Item3.Activity = null;
            Show(entry.Item1, entry.Item2, null);
        }

        internal void Replace(int containerViewId, Fragment fragment, bool addToBackStack)
        {
            Fragment old = FindFragmentById(containerViewId);
            if (old != null && !addToBackStack)
                old.Activity = null;
            if (addToBackStack)
                backStack.Push(Tuple.Create(containerViewId, old, fragment));
            Show(containerViewId, fragment, null);
        }

        /// <summary>
        /// As when the activity is made again after a change of configuration: each shown fragment
        /// saves its state, and a new one of its class is made from that state.
        /// </summary>
        internal void Recreate()
        {
            foreach (var pair in shown.ToList())
            {
                var state = new Bundle();
                pair.Value.OnSaveInstanceState(state);
                pair.Value.Activity = null;
                Show(pair.Key, (Fragment)Activator.CreateInstance(pair.Value.GetType()), state);
            }
        }

        void Show(int containerViewId, Fragment fragment, Bundle savedInstanceState)
        {
            var container = activity.FindViewById<ViewGroup>(containerViewId);
            container.RemoveAllViews();
            shown.Remove(containerViewId);
            if (fragment == null)
                return;
            fragment.Activity = activity;
            shown[containerViewId] = fragment;
            View view = fragment.OnCreateView(activity.LayoutInflater, container, savedInstanceState);
            if (view != null)
                container.AddView(view);
            if (activity.Resumed)
                fragment.OnResume();
        }

        internal void Resume()
        {
            foreach (var fragment in shown.Values.ToList())
                fragment.OnResume();
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Tuple<int, Fragment>> replaced = new List<Tuple<int, Fragment>>();
        bool addToBackStack;

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            replaced.Add(Tuple.Create(containerViewId, fragment));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            addToBackStack = true;
            return this;
        }

        /// <summary>
        /// Unlike Android, which schedules the transaction and returns a back stack id or a
        /// negative number, this stub applies the transaction at once and always returns 0.
        /// </summary>
        public int Commit()
        {
            foreach (var replace in replaced)
                manager.Replace(replace.Item1, replace.Item2, addToBackStack);
            return 0;
        }
    }

    public class Dialog : Java.Lang.Object
    {
        protected readonly Context context;
        bool cancelable = true;

        public Dialog(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// The dialog's views: its text, list and buttons (a stand-in hook).
        /// </summary>
        public View Content { get; protected set; }

        internal bool Cancelable
        {
            get { return cancelable; }
        }

        public void SetCancelable(bool flag)
        {
            cancelable = flag;
        }

        /// <summary>
        /// Showing only records the dialog in its activity's list; nothing is drawn, unlike on
        /// Android.
        /// </summary>
        public virtual void Show()
        {
            ((Activity)context).Dialogs.Add(this);
        }

        public void Dismiss()
        {
            ((Activity)context).Dialogs.Remove(this);
        }

        /// <summary>
        /// Cancel here only dismisses; Android also delivers the dialog's cancel event.
        /// </summary>
        public void Cancel()
        {
            Dismiss();
        }
    }

    public class ProgressDialog : Dialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }

        /// <summary>
        /// The title and the indeterminate flag are ignored, and only the message becomes the
        /// content; Android shows the title when one is given.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var dialog = new ProgressDialog(context);
            dialog.Content = new TextView(context) { Text = message };
            dialog.Show();
            return dialog;
        }
    }

    public class Service : Context
    {
    }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; private set; }

        public string Text { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            /// <summary>
            /// The icon is dropped, while Android shows it in the status bar.
            /// </summary>
            public Builder SetSmallIcon(int icon)
            {
                return this;
            }

            public Notification Build()
            {
                return notification;
            }
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        /// <summary>
        /// The device shows the notification, in place of one posted before with the same id.
        /// </summary>
        public void Notify(int id, Notification notification)
        {
            Device.Notifications[id] = notification;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
        }
    }
}
