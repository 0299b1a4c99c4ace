using System.Collections.Generic;

namespace ZendaRio.Services
{
    // The body of a push request to Firebase; the field names are the request's own.
    public class PushNotificationRequest
    {
        public List<string> registration_ids { get; set; }
        public NotificationMessageBody notification { get; set; }
        public Dictionary<string, string> data { get; set; }
    }

    public class NotificationMessageBody
    {
        public string title { get; set; }
        public string body { get; set; }
    }
}
