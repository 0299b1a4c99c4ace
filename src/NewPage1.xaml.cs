/*
 * Shows a notification's title and body, taken from the NotificationDet that MainPage passes, in
 * two labels.
 */
using ZendaRio.Models;
using Microsoft.Maui.Controls;

namespace ZendaRio;

public partial class NewPage1 : ContentPage
{
	public NewPage1(NotificationDet notificationdet)
	{
		InitializeComponent();
        NotTitle.Text = notificationdet.NotTitle;
        NotBody.Text = notificationdet.NotBody;
    }
}
