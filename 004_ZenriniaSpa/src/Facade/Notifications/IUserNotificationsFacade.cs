/*
 * Declares per-user notification queries: a check for new notifications against the last viewed
 * id, and a summary info lookup.
 */
using System.Threading.Tasks;
using Zenrinia.Spa.Facade.Notifications.Data;

namespace Zenrinia.Spa.Facade.Notifications
{
    public interface IUserNotificationsFacade
    {
        Task<bool> HasNewNotificationsAsync(long idUser, long idLastViewedUserNotification);
        Task<AppUserNotificationsInfo> GetAppUserNotificationsInfoAsync(long idUser);
    }
}
