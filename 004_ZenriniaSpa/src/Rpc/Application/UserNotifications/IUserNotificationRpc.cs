/*
 * Declares user notification calls: deletion by id, creation of a notification for a company's
 * employee recipients, a paged read per user, a content fetch by partial URL, and saving a
 * recipient record.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Model.Application.UserNotifications;

namespace Zenrinia.Spa.Rpc.Application.UserNotifications
{
    public interface IUserNotificationRpc
    {
        Task DeleteAsync(long idUserNotification);
        Task<Gallerio.Zenrinia.DomainModel.Application.UserNotification> CreateEmployeeUserNotificationAsync(Gallerio.Zenrinia.DomainModel.Application.UserNotification entity, long idCompany, IEnumerable<long> idEmployeeRecipients);
        /// <summary>
        /// pageSize and minIdUserNotification are nullable, so either may be left out.
        /// </summary>
        Task<UserNotificationInfo[]> GetUserNotificationsAsync(long idUser, int? pageSize, long? minIdUserNotification);

        Task<string> GetUpdateNotificationContentAsync(string partialUrl);

        Task<Gallerio.Zenrinia.DomainModel.Application.UserNotificationRecipient> SaveUserNotificationRecipientAsync(
            Gallerio.Zenrinia.DomainModel.Application.UserNotificationRecipient entity);
    }
}
