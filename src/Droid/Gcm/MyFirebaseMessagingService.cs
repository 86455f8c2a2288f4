using DorlaTor.Droid.LocationNotifier;
using Firebase.Messaging;
using Android.Content;
using Android.App;
using Android.Util;
namespace DorlaTor.Droid.Gcm
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        const string TAG = "MyFirebaseMsgService";

        // Only the notification part of the message is used; a data-only message has none and
        // shows nothing.
        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug(TAG, "From: " + message.From);
            if (message.GetNotification() == null)
                return;
            Log.Debug(TAG, "Notification Message Body: " + message.GetNotification().Body);

            var notif = new Notif();
            // Every received message is shown as a local notification with its body text.
            notif.ShowNotif(this, message.GetNotification().Body);
        }
    }
}
