/*
 * Builds health-check summary read models from their gRPC DTOs. Dates use the plain NoUtc date
 * helpers, and flags copy directly.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Data.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class EmployeeHealthCheckInfoDataExtensions
    {
        //Dto -> Entity
        public static EmployeeHealthCheckInfoData ToEntity(this EmployeeHealthCheckInfoDto dto)
        {
            var entity = new EmployeeHealthCheckInfoData();

            entity.Id = dto.Id;
            entity.IdEmployee = dto.IdEmployee;
            entity.Date = dto.Date.AsDateNoUtc();
            entity.NextVisitDate = dto.NextVisitDate.AsDateNoUtc();
            entity.IsSuitable = dto.IsSuitable;
            entity.HasLimitations = dto.HasLimitations;
            entity.HasPrescriptions = dto.HasPrescriptions;
            entity.HasAttachments = dto.HasAttachments;

            return entity;
        }

        /// <summary>
        /// ToList makes this helper eager, unlike the deferred helpers elsewhere. All DTOs convert
        /// during the call, so a null element throws here, and repeated enumeration returns the
        /// same objects.
        /// </summary>
        public static IEnumerable<EmployeeHealthCheckInfoData> ToEntities(this IEnumerable<EmployeeHealthCheckInfoDto> dtos)
            => dtos.Select(o => o.ToEntity()).ToList();
    }
}
