// Part of the Android stand-in: the device and Android's own part, as hooks for the host (the example and
// the tests): system locales, the app's data folder, starting an activity, the UI thread and its queue,
// back, and what the device has shown or opened.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Stubs
{
    public static class Device
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static Thread uiThread;
        static int working;
        static string[] systemLocales = { "en" };

        public static readonly List<Intent> StartedIntents = new List<Intent>();
        public static readonly List<string> Toasts = new List<string>();
        public static readonly SortedDictionary<int, Notification> Notifications = new SortedDictionary<int, Notification>();
        public static readonly List<string> Analytics = new List<string>();

        /// <summary>
        /// The languages the user has set, first preferred, such as "de" or "ja".
        /// </summary>
        public static string[] SystemLocales
        {
            get { return systemLocales; }
            set
            {
                systemLocales = value;
                Java.Util.Locale.Default = new Java.Util.Locale(value[0]);
            }
        }

        /// <summary>
        /// The app's files folder, which the app reaches as Environment.SpecialFolder.Personal.
        /// </summary>
        public static string DataFolder
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); }
            set
            {
                Directory.CreateDirectory(value);
                Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Path.GetFullPath(value));
            }
        }

        public static Activity CurrentActivity { get; private set; }

        public static Dialog OpenDialog
        {
            get { return CurrentActivity == null ? null : CurrentActivity.Dialogs.LastOrDefault(); }
        }

        /// <summary>
        /// Starts the activity on this thread, which becomes the UI thread; its title is its label.
        /// </summary>
        public static T Start<T>() where T : Activity, new()
        {
            uiThread = Thread.CurrentThread;
            var activity = new T();
            CurrentActivity = activity;
            string label = typeof(T).GetCustomAttribute<ActivityAttribute>().Label;
            activity.Title = label.StartsWith("@string/") ? AppPackage.Of(activity).String(label.Substring(8)) : label;
            activity.OnCreate(null);
            activity.OnResume();
            activity.FragmentManager.Resume();
            return activity;
        }

        /// <summary>
        /// Back closes an open dialog that can be cancelled, else goes to the activity.
        /// </summary>
        public static void Back()
        {
            Dialog dialog = OpenDialog;
            if (dialog == null)
                CurrentActivity.OnBackPressed();
            else if (dialog.Cancelable)
                dialog.Cancel();
        }

        /// <summary>
        /// As on a rotation: the shown fragments are made again from their saved state.
        /// </summary>
        public static void Recreate()
        {
            CurrentActivity.FragmentManager.Recreate();
        }

        /// <summary>
        /// Runs what is queued for the UI thread until nothing loads (no progress dialog, no image
        /// fetch) and the queue has stayed empty a moment, or the timeout has passed.
        /// </summary>
        public static void WaitIdle(int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (true)
            {
                bool loading = working > 0 || (CurrentActivity != null && CurrentActivity.Dialogs.OfType<ProgressDialog>().Any());
                Action action;
                if (queue.TryTake(out action, loading ? 50 : 200))
                    AndroidEnvironment.Dispatch(action);
                else if (!loading || DateTime.Now > end)
                    return;
            }
        }

        /// <summary>
        /// This view and all below it, in order.
        /// </summary>
        public static List<View> Views(View root)
        {
            var views = new List<View> { root };
            var group = root as ViewGroup;
            for (int i = 0; group != null && i < group.ChildCount; i++)
                views.AddRange(Views(group.GetChildAt(i)));
            return views;
        }

        internal static void Post(Action action)
        {
            if (Thread.CurrentThread == uiThread)
                action();
            else
                queue.Add(action);
        }

        internal static void Work(Func<Task> work)
        {
            Interlocked.Increment(ref working);
            Task.Run(async () =>
            {
                try
                {
                    await work();
                }
                finally
                {
                    Interlocked.Decrement(ref working);
                }
            });
        }
    }
}
