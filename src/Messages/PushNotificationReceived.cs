using CommunityToolkit.Mvvm.Messaging.Messages;
using System.Collections.Generic;

namespace ZendaRio.Messages
{
    // Carries the data of a push, sent once its NavigationID, title and body are stored.
    public class PushNotificationReceived : ValueChangedMessage<IDictionary<string, object>>
    {
        public PushNotificationReceived(IDictionary<string, object> value) : base(value)
        {
        }
    }
}
