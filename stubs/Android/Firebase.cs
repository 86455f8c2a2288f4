// Stand-in for Xamarin.Firebase.Messaging, Xamarin.Firebase.Iid and Xamarin.Firebase.Analytics: the
// services' base classes that the app extends, and an analytics client that records what it is given
// on the device (Stubs.Device.Analytics).
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Stubs;

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }
    }

    public class RemoteMessage : Java.Lang.Object
    {
        readonly Notification notification;

        /// <summary>
        /// A message as the push service delivers it (a stand-in hook); without a body it is a
        /// data-only message.
        /// </summary>
        public RemoteMessage(string from, string body)
        {
            From = from;
            notification = body == null ? null : new Notification(body);
        }

        public string From { get; private set; }

        public Notification GetNotification()
        {
            return notification;
        }

        public class Notification : Java.Lang.Object
        {
            internal Notification(string body)
            {
                Body = body;
            }

            public string Body { get; private set; }
        }
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh()
        {
        }
    }

    public class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        /// <summary>
        /// This device's token, made on first use.
        /// </summary>
        public string Token { get; } = Guid.NewGuid().ToString("N");
    }
}

namespace Firebase.Analytics
{
    public class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly FirebaseAnalytics instance = new FirebaseAnalytics();

        public static FirebaseAnalytics GetInstance(Context context)
        {
            return instance;
        }

        public void SetCurrentScreen(Activity activity, string screenName, string screenClassOverride)
        {
            Device.Analytics.Add("screen " + screenName);
        }

        public void LogEvent(string name, Bundle parameters)
        {
            string text = name;
            foreach (var pair in parameters.Values)
                text += " " + pair.Key + "=" + pair.Value;
            Device.Analytics.Add(text);
        }

        public static class Event
        {
            public const string SelectContent = "select_content";
        }

        public static class Param
        {
            public const string ContentType = "content_type";
            public const string ItemId = "item_id";
            public const string ItemName = "item_name";
        }
    }
}
