/*
 * Builds the shell and registers NewPage1 and NewPage2 as routes under their type names, so they
 * can be reached by name.
 */
using ZendaRio.Platforms.Android;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Handlers;

namespace ZendaRio
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
            Routing.RegisterRoute(nameof(NewPage1), typeof(NewPage1));
            Routing.RegisterRoute(nameof(NewPage2), typeof(NewPage2));
        }
    }
}
