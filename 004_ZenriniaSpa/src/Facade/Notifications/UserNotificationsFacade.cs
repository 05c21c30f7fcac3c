/*
 * Answers two notification questions for a user by fetching notifications through the Rpc and
 * filtering them locally: whether any is newer than the last viewed id, and which update
 * notifications still need showing.
 */
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Facade.Notifications.Data;
using Zenrinia.Spa.Rpc.Application.UserNotifications;

namespace Zenrinia.Spa.Facade.Notifications
{
    /// <summary>
    /// Notification checks for one user, read through the user notification Rpc.
    /// </summary>
    public class UserNotificationsFacade : IUserNotificationsFacade
    {
        private readonly IUserNotificationRpc _userNotificationRpc;

        public UserNotificationsFacade(IUserNotificationRpc userNotificationRpc)
        {
            _userNotificationRpc = userNotificationRpc;
        }

        /// <summary>
        /// True when the user has a notification newer than the last one viewed.
        /// </summary>
        public async Task<bool> HasNewNotificationsAsync(long idUser, long idLastViewedUserNotification)
        {
            // The id test below repeats the cut, so the answer holds whether or not the Rpc keeps
            // the last viewed id: with 40 last viewed and ids 40, 41 returned, 41 gives true.
            var notifications = await _userNotificationRpc.GetUserNotificationsAsync(idUser, null, idLastViewedUserNotification);

            return notifications.Any(o => o.IdNotification > idLastViewedUserNotification);
        }

        public async Task<AppUserNotificationsInfo> GetAppUserNotificationsInfoAsync(long idUser)
        {
            // No last viewed id is passed here, and the selection is made entirely by the filter
            // below.
            var notifications = await _userNotificationRpc.GetUserNotificationsAsync(idUser, null, null);

            var info = new AppUserNotificationsInfo();
            // Keeps update notifications whose recipient entry is neither shown nor discarded;
            // when none match, the list stays empty and the info is still returned.
            info.UpdateNotificationsToShow.AddRange(notifications.Where(o =>
                o.Notification.NotificationType == UserNotificationType.UpdatesNotification
                && !o.Recipient.IsShown()
                && !o.Recipient.IsDiscarded()));

            return info;
        }
    }
}
