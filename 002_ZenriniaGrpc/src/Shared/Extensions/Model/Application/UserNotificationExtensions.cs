/*
 * Converts user notifications between UserNotification and UserNotificationDto, and offers
 * array-backed sequence helpers. Created is required in both directions while Expiry is optional.
 * The times go through the NoUtc helper pair, not the Utc and local-time helpers used for data
 * variations and recipients.
 */
using Gallerio.Zenrinia.DomainModel.Application;

using System.Collections.Generic;
using System.Linq;

using TEM = Zenrinia.Grpc.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Application;

public static class UserNotificationExtensions
{
    public static UserNotification ToEntity(this TEM.Application.UserNotificationDto dto)
    {
        // Expiry uses ?., so a missing DTO expiry gives a null entity expiry, while Created goes
        // through the NotNull helper.
        return new()
        {
            Body = dto.Body,
            Created = dto.Created.AsDateWithTimeNoUtcNotNull(),
            Data = dto.Data,
            Expiry = dto.Expiry?.AsDateWithTimeNoUtc(),
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            NotificationLevel = (Gallerio.Zenrinia.DomainModel.Application.UserNotificationLevel)dto.NotificationLevel,
            NotificationType = (Gallerio.Zenrinia.DomainModel.Application.UserNotificationType)dto.NotificationType,
            Title = dto.Title,
        };
    }

    public static TEM.Application.UserNotificationDto ToDto(this UserNotification entity)
    {
        // Because of Data ?? string.Empty, a null entity Data reaches the DTO as an empty string,
        // and ToEntity copies it back as empty rather than null. Body and Title have no such
        // fallback.
        return new()
        {
            Body = entity.Body,
            Created = entity.Created.AsTimestampNoUtc(),
            Data = entity.Data ?? string.Empty,
            Expiry = entity.Expiry?.AsTimestampNoUtc(),
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            NotificationLevel = (Zenrinia.Grpc.Model.Application.UserNotificationLevel)entity.NotificationLevel,
            NotificationType = (Zenrinia.Grpc.Model.Application.UserNotificationType)entity.NotificationType,
            Title = entity.Title,
        };
    }

    public static IEnumerable<TEM.Application.UserNotificationDto> ToDtos(this IEnumerable<UserNotification> entities) =>
        entities.Select(o => o.ToDto()).ToArray();

    public static IEnumerable<UserNotification> ToEntities(this IEnumerable<TEM.Application.UserNotificationDto> entities) =>
        entities.Select(o => o.ToEntity()).ToArray();
}
