/*
 * Sets up the application: it shows the shell, keeps a persisted URL setting, and turns Firebase
 * push events into stored preferences plus a PushNotificationReceived message. Token refreshes are
 * saved under DeviceToken. Received and opened notifications both write NavigationID, NotTitle and
 * NotBody and then broadcast, so any page registered with the messenger can read those preferences
 * and navigate.
 */
using CommunityToolkit.Mvvm.Messaging;
using ZendaRio.Messages;
using Plugin.FirebasePushNotification;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace ZendaRio
{
    public partial class App : Application
    {
        public Label LblEmailDublication;
        /// <summary>
        /// Reads the stored value and falls back to the _url field when nothing has been stored
        /// yet. Setting it updates both the field and the stored value.
        /// </summary>
        public string Url
        {
            get => Preferences.Get(nameof(Url), _url);
            set
            {
                _url = value;
                Preferences.Set(nameof(Url), _url);
            }
        }

        public string _url = "https://mobile.example/";

        public static MainPage ParentPageRef;

        public App()
        {
            InitializeComponent();


            // When a push has left NavigationID "1", this handler asks the shell to open
            // NewPage1.xaml; MainPage registers for the same message and reacts to it too.
            WeakReferenceMessenger.Default.Register<PushNotificationReceived>(this, (r, m) =>
            {
                if (Preferences.Get("NavigationID", "0")=="1")
                {
                    Shell.Current.GoToAsync("NewPage1.xaml");
                }
                
            });

            MainPage = new AppShell();

            // The saved token is what MainPage loads into _deviceToken when it is constructed.
            CrossFirebasePushNotification.Current.OnTokenRefresh += Current_OnTokenRefresh;
            // Received and opened notifications share one handler, so tapping a push stores and
            // broadcasts the same data as receiving it.
            CrossFirebasePushNotification.Current.OnNotificationReceived += (s, p) => Current_OnNotification(p.Data);
            CrossFirebasePushNotification.Current.OnNotificationOpened += (s, p) => Current_OnNotification(p.Data);
        }

        void Current_OnTokenRefresh(object source, FirebasePushNotificationTokenEventArgs e)
        {
            Preferences.Set("DeviceToken", e.Token);
        }

        // Stores the push's NavigationID, title and body together, as MainPage.NavigateToPage reads
        // them, then tells the pages.
        void Current_OnNotification(IDictionary<string, object> data)
        {
            // A missing key is written as an empty string, so a title or body left over from an
            // earlier push is never shown with a new one.
            Preferences.Set("NavigationID", data.TryGetValue("NavigationID", out var id) ? $"{id}" : "");
            Preferences.Set("NotTitle", data.TryGetValue("title", out var title) ? $"{title}" : "");
            Preferences.Set("NotBody", data.TryGetValue("body", out var body) ? $"{body}" : "");
            // Sent only after all three values are stored, so handlers read this push's values.
            WeakReferenceMessenger.Default.Send(new PushNotificationReceived(data));
        }

        protected override void OnStart()
        {

        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
