using CommunityToolkit.Mvvm.Messaging;
using ZendaRio.Messages;
using Plugin.FirebasePushNotification;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Controls;

namespace ZendaRio
{
    public partial class App : Application
    {
        public Label LblEmailDublication;
        public string Url
        {
            // The stored value wins over the field; the field is only the fallback when no "Url"
            // preference has been saved yet.
            get => Preferences.Get(nameof(Url), _url);
            set
            {
                _url = value;
                // Persisting here is what makes the new value survive a restart, since the getter
                // reads preferences, not the field.
                Preferences.Set(nameof(Url), _url);
            }
        }

        public string _url = "https://mobile.example/";

        public static MainPage ParentPageRef;

        public App()
        {
            InitializeComponent();


            WeakReferenceMessenger.Default.Register<PushNotificationReceived>(this, (r, m) =>
            {
                // Only a pending NavigationID of "1" triggers navigation; any other value, or
                // none, ignores the message.
                if (Preferences.Get("NavigationID", "0")=="1")
                {
                    Shell.Current.GoToAsync("NewPage1.xaml");
                }
                
            });

            MainPage = new AppShell();
        }

        void Current_OnTokenRefresh(object source, FirebasePushNotificationTokenEventArgs e)
        {
           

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
