/*
 * Bundles a user notification with one of its recipients. The parameterless constructor fills both
 * with new instances, so neither starts null.
 */
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Model.Application.UserNotifications;

public class UserNotificationInfo
{
    public UserNotificationInfo ()
    {
        Notification = new UserNotification ();
        Recipient    = new UserNotificationRecipient ();
    }

    public UserNotificationInfo (UserNotification notification, UserNotificationRecipient recipient)
    {
        Notification = notification;
        Recipient    = recipient;
    }

    /// <summary>
    /// Reads through to Notification.Id, so it follows whichever notification is currently
    /// assigned.
    /// </summary>
    public long IdNotification => Notification.Id;

    public UserNotification          Notification { get; set; }
    public UserNotificationRecipient Recipient    { get; set; }
}
