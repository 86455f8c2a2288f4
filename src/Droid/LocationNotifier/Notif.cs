/*
 * Posts a notification titled with the app name and showing the given text, with a new id each
 * time, so earlier notifications are not replaced.
 */
using Android.App;
using Android.Content;

namespace DorlaTor.Droid.LocationNotifier
{
    /// <summary>
    /// Posts a notification with the app's name and a text.
    /// </summary>
    public class Notif
    {
        /// <summary>
        /// The counter is static, so ids keep rising across all Notif instances, starting at 0.
        /// </summary>
        private static int notificationId;

        public void ShowNotif(Context context, string text)
        {
            Notification notification = new Notification.Builder(context)
                .SetContentTitle(context.GetString(Resource.String.app_name))
                .SetContentText(text)
                .SetSmallIcon(Android.Resource.Drawable.IcDialogInfo)
                .Build();

            var manager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            manager.Notify(notificationId++, notification);
        }
    }
}
