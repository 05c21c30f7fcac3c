/*
 * Manages user notifications over gRPC: creating one notification for a set of employees, listing
 * a user's notifications page by page, deleting them, saving per-recipient state and fetching
 * update-notification HTML. Listing joins two collections from the reply, notification bodies and
 * recipient rows, into UserNotificationInfo pairs matched by notification id.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Grpc.Services.Application.UserNotification;
using Zenrinia.Grpc.Shared.Extensions.Model.Application;
using Zenrinia.Spa.Model.Application.UserNotifications;

namespace Zenrinia.Spa.Rpc.Application.UserNotifications;

public class UserNotificationRpc : IUserNotificationRpc
{
    private readonly UserNotificationGrpcService.UserNotificationGrpcServiceClient _userNotificationClient;

    public UserNotificationRpc(UserNotificationGrpcService.UserNotificationGrpcServiceClient userNotificationClient)
    {
        _userNotificationClient = userNotificationClient;
    }

    public async Task DeleteAsync(long idUserNotification)
    {
        var request = new DeleteUserNotificationRequest { IdUserNotification = idUserNotification };
        await _userNotificationClient.DeleteUserNotificationAsync(request);
    }

    public async Task<UserNotification> CreateEmployeeUserNotificationAsync(UserNotification entity, long idCompany, IEnumerable<long> idEmployeeRecipients)
    {
        var request = new CreateEmployeesUserNotificationRequest { Notification = entity.ToDto(), IdCompany = idCompany };
        // The recipient sequence is enumerated here, once, and copied into the request.
        request.IdEmployees.AddRange(idEmployeeRecipients);
        var response = await _userNotificationClient.CreateEmployeesUserNotificationAsync(request);

        return response.Result.ToEntity();
    }

    public async Task<UserNotificationInfo[]> GetUserNotificationsAsync(long idUser, int? pageSize, long? minIdUserNotification)
    {
        var request = new GetUserNotificationsRequest
        {
            IdUser = idUser,
            PageSize = pageSize ?? 0,
            MinIdUserNotification = minIdUserNotification ?? 0
        };
        var response = await _userNotificationClient.GetUserNotificationsAsync(request);
#pragma warning disable SA1011
        // ToDictionary throws if two returned notifications share an Id.
        Dictionary<long, UserNotification?> notificationsById = response.Notifications.ToEntities().ToDictionary(o => o.Id);
#pragma warning restore SA1011

        // Each recipient row is paired with its notification through IdUserNotification, and a row
        // whose id is missing from the returned notifications makes the indexer throw
        // KeyNotFoundException. For example, notifications 5 and 7 with recipient rows pointing at
        // 5, 5 and 7 yield three infos, two of which share notification 5.
        return response.Recipients.Select(o => new UserNotificationInfo(notificationsById[o.IdUserNotification], o.ToEntity())).ToArray();
    }

    public async Task<string> GetUpdateNotificationContentAsync(string partialUrl)
    {
        var request = new GetUpdateNotificationContentRequest { ContentPartialUrl = partialUrl };
        var response = await _userNotificationClient.GetUpdateNotificationContentAsync(request);

        return response.HtmlContent;
    }

    public async Task<UserNotificationRecipient> SaveUserNotificationRecipientAsync(UserNotificationRecipient entity)
    {
        var request = new SaveUserNotificationRecipientRequest { UserNotificationRecipient = entity.ToDto() };
        var response = await _userNotificationClient.SaveUserNotificationRecipientAsync(request);
        var newEntity = response.UserNotificationRecipient.ToEntity();

        return newEntity;
    }
}
