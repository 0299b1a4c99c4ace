/*
 * Shows the title and body of the given NotificationDet in the page's NotTitle and NotBody labels.
 */
using ZendaRio.Models;
using Microsoft.Maui.Controls;

namespace ZendaRio;

public partial class NewPage2 : ContentPage
{
    public NewPage2(NotificationDet notificationdet)
    {
        InitializeComponent();
        NotTitle.Text = notificationdet.NotTitle;
        NotBody.Text = notificationdet.NotBody;
    }
}
