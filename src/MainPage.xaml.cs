/*
 * Start page that asks for camera permission, loads the stored device token, and opens a
 * notification detail page when a push has been recorded. NavigateToPage runs once at
 * construction, which catches a NavigationID stored before the page existed. It runs again on
 * every PushNotificationReceived message. It reads the title and body App saved and clears
 * NavigationID afterwards, so the same push is not handled twice. BuildPushMessage fills a push
 * request and a Message addressed to the stored token.
 */
using CommunityToolkit.Mvvm.Messaging;
using FirebaseAdmin.Messaging;
using ZendaRio.Messages;
using ZendaRio.Models;
using ZendaRio.Platforms.Android;
using ZendaRio.Services;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Storage;
using Plugin.Maui.Audio;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZendaRio
{
    public partial class MainPage : ContentPage
    {
        int count = 0;
        string _deviceToken;
        private readonly IAudioManager _audioManager;




        /// <summary>
        /// MauiProgram registers the audio manager as a singleton and this page as transient, so
        /// each resolved MainPage gets the same manager.
        /// </summary>
        public MainPage(IAudioManager audioManager)
        {
            InitializeComponent();
            _audioManager = audioManager;

            // Started without awaiting, so the constructor goes on while the permission check and
            // prompt run.
            RequestCameraPermission();


            WeakReferenceMessenger.Default.Register<PushNotificationReceived>(this, (r, m) =>
            {
                NavigateToPage();
            });

            // With no saved token, _deviceToken stays null.
            if (Preferences.ContainsKey("DeviceToken"))
            {
                _deviceToken = Preferences.Get("DeviceToken", "");
            }

            BuildPushMessage();

            NavigateToPage();
        }


        async void NavigateToPage()
        {
            if(Preferences.ContainsKey("NavigationID"))
            {
                string id = Preferences.Get("NavigationID", "");
                string NotTitle= Preferences.Get("NotTitle", "");
                string NotBody= Preferences.Get("NotBody", "");

                // Only IDs "1" and "2" open a page. Any other value, including an empty one, is
                // just cleared below without navigating.
                if (id == "1")
                {
                    App.ParentPageRef = this;
                    await App.ParentPageRef.Navigation.PushAsync(new NewPage1(new NotificationDet(NotTitle, NotBody)));
                }

                if (id == "2")
                {
                    App.ParentPageRef = this;
                    await App.ParentPageRef.Navigation.PushAsync(new NewPage2(new NotificationDet(NotTitle, NotBody)));
                }

                // Runs after the awaited push, so a repeated message arriving later finds no
                // NavigationID and does nothing.
                Preferences.Remove("NavigationID");

            }
           
        }

        async Task RequestCameraPermission()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.Camera>();

            if (status != PermissionStatus.Granted)
            {
                await Permissions.RequestAsync<Permissions.Camera>();
            }
        }


        async void BuildPushMessage()
        {

            // Both dictionaries carry NavigationID "1", the key App stores and NavigateToPage
            // checks, so a push built this way leads to NewPage1.
            Dictionary<string,string> data = new Dictionary<string, string>();
            data.Add("NavigationID", "1");

            Dictionary<string, object> customData = new Dictionary<string, object>();
            customData.Add("NavigationID", "1");

            PushNotificationRequest request = new PushNotificationRequest();
            request.notification = new NotificationMessageBody
            {
                title = "Notification Title",
                body = "Notification body",
            };

            
            request.data = data;
            request.registration_ids = new List<string>
            {
                _deviceToken
            };




            List<Message> messages = new List<Message>();

            var message = new Message()
            {
                Token = _deviceToken,
                Notification = new FirebaseAdmin.Messaging.Notification
                {
                    Title = "Tilte",
                    Body = "message body"

                },
                Data = data,
                Apns = new ApnsConfig
                {
                    Aps = new Aps()
                    {
                        Badge = 15,
                        CustomData = customData,
                    }
                }
            };
            messages.Add(message);
        }
    }
}
