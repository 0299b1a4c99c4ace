// Stand-in for the Android device that hosts the app: it keeps the app's preferences, starts the
// app as Android does (MauiProgram.CreateMauiApp, then the window and its first page), hands it
// what Firebase sends, and tells which page is on top. No Android runs here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Storage;
using Plugin.FirebasePushNotification;
using ZendaRio;

public class AndroidDevice
{
    /// <summary>
    /// Preferences are kept only in memory for the life of the process, unlike MAUI on Android,
    /// which writes them to the app's shared preferences.
    /// </summary>
    static readonly Storage storage = new Storage();

    static AndroidDevice()
    {
        DispatcherProvider.SetCurrent(new ImmediateDispatcher());
        typeof(Preferences).GetField("defaultImplementation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, storage);
    }

    public App App { get; private set; }

    public Shell Shell { get; private set; }

    // A new process: the stored preferences stay, nothing of the earlier app receives messages or
    // pushes. openedFrom is the data of the notification that the user tapped to start the app.
    public void Start(IDictionary<string, object> openedFrom = null)
    {
        WeakReferenceMessenger.Default.Reset();
        CrossFirebasePushNotification.Current = new FirebasePushNotification();
        var services = MauiProgram.CreateMauiApp().Services;
        var context = new MauiContext(services);
        App = (App)services.GetRequiredService<IApplication>();
        var window = (Window)((IApplication)App).CreateWindow(new ActivationState(context));
        window.Handler = new WindowHandler(context);
        if (openedFrom != null)
        {
            CrossFirebasePushNotification.Current.SendOpened(openedFrom);
        }
        Shell = (Shell)window.Page;
        ((IShellContentController)Shell.Items[0].Items[0].Items[0]).GetOrCreateContent();
    }

    public Page Top => Shell.Navigation.NavigationStack.LastOrDefault() ?? Shell.CurrentPage;

    public string Describe()
    {
        var page = Top;
        if (page is MainPage main)
        {
            return $"MainPage: {((UrlWebViewSource)((WebView)main.Content).Source).Url}";
        }
        return $"{page.GetType().Name}: {page.FindByName<Label>("NotTitle").Text} | {page.FindByName<Label>("NotBody").Text}";
    }

    // "ID|TITLE|BODY" as the app's own push request carries it: data NavigationID, title and body.
    public static IDictionary<string, object> Notification(string line)
    {
        var parts = line.Split('|', 3);
        var data = new Dictionary<string, object> { ["title"] = parts.ElementAtOrDefault(1), ["body"] = parts.ElementAtOrDefault(2) };
        if (parts[0] != "")
        {
            data["NavigationID"] = parts[0];
        }
        return data;
    }

    public static void Main()
    {
        var device = new AndroidDevice();
        device.Start();
        Console.WriteLine(device.Describe());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var command = line.Split(' ', 2);
            var argument = command.ElementAtOrDefault(1) ?? "";
            switch (command[0])
            {
                case "token":
                    CrossFirebasePushNotification.Current.SendToken(argument);
                    Console.WriteLine($"DeviceToken: {Preferences.Get("DeviceToken", "")}");
                    break;
                case "push":
                    CrossFirebasePushNotification.Current.SendReceived(Notification(argument));
                    break;
                case "open":
                    device.Start(Notification(argument));
                    break;
            }
            Console.WriteLine(device.Describe());
        }
    }

    class Storage : IPreferences
    {
        readonly Dictionary<(string, string), object> values = new Dictionary<(string, string), object>();

        public bool ContainsKey(string key, string sharedName = null) => values.ContainsKey((sharedName, key));

        public void Remove(string key, string sharedName = null) => values.Remove((sharedName, key));

        public void Clear(string sharedName = null)
        {
            foreach (var key in values.Keys.Where(k => k.Item1 == sharedName).ToList())
            {
                values.Remove(key);
            }
        }

        public void Set<T>(string key, T value, string sharedName = null) => values[(sharedName, key)] = value;

        public T Get<T>(string key, T defaultValue, string sharedName = null) => values.TryGetValue((sharedName, key), out var value) ? (T)value : defaultValue;
    }

    class ImmediateDispatcher : IDispatcher, IDispatcherProvider
    {
        public bool IsDispatchRequired => false;

        /// <summary>
        /// Runs the action at once on the calling thread, where MAUI's dispatcher queues it for the
        /// UI thread.
        /// </summary>
        public bool Dispatch(Action action)
        {
            action();
            return true;
        }

        /// <summary>
        /// The delay is ignored and the action runs at once.
        /// </summary>
        public bool DispatchDelayed(TimeSpan delay, Action action) => Dispatch(action);

        /// <summary>
        /// Timers are not supported here; MAUI's dispatcher creates working ones.
        /// </summary>
        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();

        public IDispatcher GetForCurrentThread() => this;
    }

    // The window's handler, which carries the app's services down to the pages that Shell makes.
    class WindowHandler : IElementHandler
    {
        public WindowHandler(IMauiContext context)
        {
            MauiContext = context;
        }

        public IMauiContext MauiContext { get; private set; }

        /// <summary>
        /// No native window exists: PlatformView is null, and UpdateValue, Invoke and
        /// DisconnectHandler below do nothing, unlike a real handler that maps them onto the
        /// platform.
        /// </summary>
        public object PlatformView => null;

        public IElement VirtualView { get; private set; }

        public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;

        public void SetVirtualView(IElement view) => VirtualView = view;

        public void UpdateValue(string property)
        {
        }

        public void Invoke(string command, object args = null)
        {
        }

        public void DisconnectHandler()
        {
        }
    }
}
