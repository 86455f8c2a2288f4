/*
 * Android service registered for Firebase instance ID events. When the registration token changes
 * it reads the new token and passes it to SendRegistrationToServer, which only writes a fixed line
 * to the console.
 */
using System.Net.Http;
using System;
using Android.Content;
using Android.Util;
using Firebase.Iid;
using Android.App;

namespace DorlaTor.Droid.Gcm.FCMClient
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class MyFirebaseIIDService : FirebaseInstanceIdService
    {
        const string TAG = "MyFirebaseIIDService";

        public override void OnTokenRefresh()
        {
            var refreshedToken = FirebaseInstanceId.Instance.Token;
            Log.Debug(TAG, "Refreshed token received");
            SendRegistrationToServer(refreshedToken);
        }

        void SendRegistrationToServer(string token)
        {
            Console.WriteLine("GCM token received");
        }
    }
}
