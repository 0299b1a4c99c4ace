#if ANDROID
using Android.Webkit;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
#endif

namespace ZendaRio.Platforms.Android
{
#if ANDROID
    // The web app in MainPage's WebView asks for the camera that MainPage requests at start:
    // grant the page what it asks for, and leave the rest to MAUI's client.
    public class MyWebChromeClient : MauiWebChromeClient
    {
        public MyWebChromeClient(IWebViewHandler handler) : base(handler)
        {
        }

        public override void OnPermissionRequest(PermissionRequest request)
        {
            request.Grant(request.GetResources());
        }
    }
#endif
}
