/*
 * Converts notification recipient records between UserNotificationRecipient and its DTO, and
 * offers array-backed sequence helpers. Each record ties IdUser to IdUserNotification and carries
 * Shown and Discarded times.
 */
using Gallerio.Zenrinia.DomainModel.Application;

using System.Collections.Generic;
using System.Linq;

using TEM = Zenrinia.Grpc.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class UserNotificationRecipientExtensions
{
    public static UserNotificationRecipient ToEntity(this TEM.Application.UserNotificationRecipientDto dto)
    {
        // Shown and Discarded both go through AsLocalTime here and AsTimestampUtc in ToDto, not
        // the NotNull and NoUtc helpers used for UserNotification. A change to the helper in one
        // direction should be mirrored in the other.
        return new()
        {
            Discarded = dto.Discarded.AsLocalTime(),
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdUser = dto.IdUser,
            IdUserNotification = dto.IdUserNotification,
            Shown = dto.Shown.AsLocalTime(),
        };
    }

    public static TEM.Application.UserNotificationRecipientDto ToDto(this UserNotificationRecipient entity)
    {
        return new()
        {
            Discarded = entity.Discarded.AsTimestampUtc(),
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdUser = entity.IdUser,
            IdUserNotification = entity.IdUserNotification,
            Shown = entity.Shown.AsTimestampUtc(),
        };
    }

    public static IEnumerable<TEM.Application.UserNotificationRecipientDto> ToDtos(this IEnumerable<UserNotificationRecipient> entities) =>
        entities.Select(o => o.ToDto()).ToArray();

    public static IEnumerable<UserNotificationRecipient> ToEntities(this IEnumerable<TEM.Application.UserNotificationRecipientDto> entities) =>
        entities.Select(o => o.ToEntity()).ToArray();
}
