// Stand-in for Plugin.FirebasePushNotification, which no registry here serves. Its Send methods
// stand in for Firebase's servers and the device: the host hands the app a new token, a push
// received while the app is open, or the push that the app was opened from.
using System;
using System.Collections.Generic;

namespace Plugin.FirebasePushNotification
{
    public class FirebasePushNotificationTokenEventArgs : EventArgs
    {
        public FirebasePushNotificationTokenEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }

    public class FirebasePushNotificationDataEventArgs : EventArgs
    {
        public FirebasePushNotificationDataEventArgs(IDictionary<string, object> data)
        {
            Data = data;
        }

        public IDictionary<string, object> Data { get; }
    }

    public class FirebasePushNotification
    {
        public event EventHandler<FirebasePushNotificationTokenEventArgs> OnTokenRefresh;
        public event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationReceived;
        public event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationOpened;

        public void SendToken(string token) => OnTokenRefresh?.Invoke(this, new FirebasePushNotificationTokenEventArgs(token));

        public void SendReceived(IDictionary<string, object> data) => OnNotificationReceived?.Invoke(this, new FirebasePushNotificationDataEventArgs(data));

        public void SendOpened(IDictionary<string, object> data) => OnNotificationOpened?.Invoke(this, new FirebasePushNotificationDataEventArgs(data));
    }

    public static class CrossFirebasePushNotification
    {
        // A new process gets a new instance, so nothing of an earlier app still receives pushes.
        public static FirebasePushNotification Current { get; set; } = new FirebasePushNotification();
    }
}
