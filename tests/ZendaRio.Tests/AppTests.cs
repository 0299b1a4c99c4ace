using Microsoft.Maui.Controls;
using Xunit;

namespace ZendaRio.Tests
{
    // One class, so that the tests, which share the device's preferences, run one at a time.
    public class AppTests
    {
        readonly AndroidDevice device = new AndroidDevice();

        [Fact]
        public void StartShowsTheWebAppInsideTheShell()
        {
            device.Start();

            Assert.IsType<AppShell>(device.Shell);
            var page = Assert.IsType<MainPage>(device.Top);
            Assert.Equal("https://mobile.example/", ((UrlWebViewSource)((WebView)page.Content).Source).Url);
        }
    }
}
