using Plugin.FirebasePushNotification;
using Plugin.Maui.Audio;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.LifecycleEvents;
using ZendaRio.Models;
using ZendaRio.Services;
using Microsoft.Maui.Handlers;
using ZendaRio.Platforms.Android;
using Microsoft.Maui;

namespace ZendaRio;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder
            .UseMauiApp<App>()
            .ConfigureFonts(fonts =>
            {
                fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
            });



        builder.Services.AddSingleton<IAudioManager>(AudioManager.Current);

        builder.Services.AddTransient<MainPage>();
        builder.ConfigureLifecycleEvents(events => {
#if ANDROID
            events.AddAndroid(android => android.OnCreate((activity, bundle) =>
            {
                FirebasePushNotificationManager.IconResource = 2131165422;
            }));
#endif

        });

        CustomizeWebViewHandler();
        return builder.Build();
    }

    static void CustomizeWebViewHandler()
    {
#if ANDROID
        WebViewHandler.Mapper.ModifyMapping("WebChromeClient", (handler, view, args) =>
        {
           
           handler.PlatformView.SetWebChromeClient(new MyWebChromeClient(handler));

    });
#endif
    }
}
