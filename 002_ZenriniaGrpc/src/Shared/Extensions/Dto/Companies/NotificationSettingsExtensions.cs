/*
 * Maps the notification settings, a single string of user ids to notify by due date, between the
 * gRPC message and NotificationSettingsDTO in both directions.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Dto.Company;
using Zenrinia.Grpc.Services.Companies.Company.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Companies
{
    public static class NotificationSettingsExtensions
    {
        //Dto -> Entity
        public static NotificationSettingsDTO ToEntity(this NotificationSettingsDto dto)
        {
            var entity = new NotificationSettingsDTO();

            entity.IdUsersToNotifyByDueDate = dto.IdUsersToNotifyByDueDate;

            return entity;
        }

        //Entity -> Dto
        public static NotificationSettingsDto ToDto(this NotificationSettingsDTO entity)
        {
            var dto = new NotificationSettingsDto();

            // A null value is sent as an empty string, and ToEntity keeps it empty, so null comes
            // back as empty after a round trip.
            dto.IdUsersToNotifyByDueDate = entity.IdUsersToNotifyByDueDate ?? string.Empty;

            return dto;
        }
    }
}
