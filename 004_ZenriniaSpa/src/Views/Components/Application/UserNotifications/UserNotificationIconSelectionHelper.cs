/*
 * Maps a notification's type to Font Awesome icon classes for the notification list. Closing-day
 * and opening-day-reminder notices share the warning triangle, update notices get the sync icon,
 * and any other type falls back to a comment icon.
 */
namespace Zenrinia.Spa.Views.Components.Application.UserNotifications
{
    using Gallerio.Zenrinia.DomainModel.Application;

    public static class UserNotificationIconSelectionHelper
    {
        /// <summary>
        /// Returns the icon for the specified <see cref="UserNotification"/>
        /// </summary>
        public static string GetNotificationIcon(UserNotification userNotification)
        {
            return userNotification.NotificationType switch
            {
                UserNotificationType.ClosingDay => "fas fa-exclamation-triangle",
                UserNotificationType.UpdatesNotification => "fas fa-sync",
                UserNotificationType.OpeningDayReminder => "fas fa-exclamation-triangle",
                _ => "fas fa-comment-alt",
            };
        }
    }
}
