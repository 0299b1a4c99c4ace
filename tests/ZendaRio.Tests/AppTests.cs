/*
 * Drives the app through AndroidDevice: each test starts it, feeds it a token, a push or a tapped
 * notification through CrossFirebasePushNotification.Current, and checks the top page or the
 * stored preferences. Start has to come first, because it replaces Current and builds the app that
 * handles the Send calls.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Plugin.FirebasePushNotification;
using Xunit;

namespace ZendaRio.Tests
{
    // One class, so that the tests, which share the device's preferences, run one at a time.
    public class AppTests
    {
        /// <summary>
        /// xUnit makes a new instance, and so a new device, for each test, but the preference
        /// storage is static and keeps values from earlier tests.
        /// </summary>
        readonly AndroidDevice device = new AndroidDevice();

        /// <summary>
        /// IsType demands the exact page type; a label missing from the page gives null from
        /// FindByName and fails on Text.
        /// </summary>
        void AssertShows<TPage>(string title, string body)
        {
            var page = Assert.IsType<TPage>(device.Top) as Page;
            Assert.Equal(title, page.FindByName<Label>("NotTitle").Text);
            Assert.Equal(body, page.FindByName<Label>("NotBody").Text);
        }

        [Fact]
        public void StartShowsTheWebAppInsideTheShell()
        {
            device.Start();

            Assert.IsType<AppShell>(device.Shell);
            var page = Assert.IsType<MainPage>(device.Top);
            Assert.Equal("https://mobile.example/", ((UrlWebViewSource)((WebView)page.Content).Source).Url);
        }

        [Fact]
        public void NewTokenIsStored()
        {
            device.Start();
            CrossFirebasePushNotification.Current.SendToken("abc");

            Assert.Equal("abc", Preferences.Get("DeviceToken", ""));
        }

        [Fact]
        public void PushWithNavigationId1OpensNewPage1()
        {
            device.Start();
            CrossFirebasePushNotification.Current.SendReceived(AndroidDevice.Notification("1|Hello|World"));

            AssertShows<NewPage1>("Hello", "World");
        }

        [Fact]
        public void PushWithNavigationId2OpensNewPage2()
        {
            device.Start();
            CrossFirebasePushNotification.Current.SendReceived(AndroidDevice.Notification("2|A|B"));

            AssertShows<NewPage2>("A", "B");
        }

        [Fact]
        public void PushWithOtherOrNoNavigationIdOpensNothing()
        {
            device.Start();
            CrossFirebasePushNotification.Current.SendReceived(AndroidDevice.Notification("7|x|y"));
            // An empty ID leaves NavigationID out of the data entirely, while 7 is an ID with no
            // page of its own.
            CrossFirebasePushNotification.Current.SendReceived(AndroidDevice.Notification("|x|y"));

            Assert.IsType<MainPage>(device.Top);
            Assert.False(Preferences.ContainsKey("NavigationID"));
        }

        [Fact]
        public void AppOpenedFromNotificationShowsItsPage()
        {
            device.Start(AndroidDevice.Notification("1|Cold|Start"));

            AssertShows<NewPage1>("Cold", "Start");
        }

        [Fact]
        public void UrlSetOnOneStartIsReadOnTheNext()
        {
            device.Start();
            device.App.Url = "https://other.example/";
            // The second Start builds a new App, so the value must outlive the first App instance.
            device.Start();

            Assert.Equal("https://other.example/", device.App.Url);
        }
    }
}
