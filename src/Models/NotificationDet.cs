/*
 * Holds a notification's title and body as an immutable record.
 */
namespace ZendaRio.Models
{
    public record NotificationDet(string NotTitle, string NotBody);
}
