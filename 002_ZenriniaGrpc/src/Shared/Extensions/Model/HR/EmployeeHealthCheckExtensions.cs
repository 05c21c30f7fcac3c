/*
 * Converts employee health checks between the gRPC DTO and the domain entity. Boolean findings and
 * identifiers copy directly, and both dates use the plain NoUtc date helpers rather than the
 * NotNull variants. Unlike the other text fields in these mappers, Remarks is passed to the DTO
 * unchanged. Inbound sequences convert lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class EmployeeHealthCheckExtensions
    {
        //Dto -> Entity
        public static EmployeeHealthCheck2 ToEntity(this EmployeeHealthCheckDto dto)
        {
            var entity = new EmployeeHealthCheck2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdEmployee = dto.IdEmployee;
            entity.IsSuitable = dto.IsSuitable;
            entity.HasPrescriptions = dto.HasPrescriptions;
            entity.HasLimitations = dto.HasLimitations;
            // Date and NextVisitDate use the plain AsDateNoUtc helper, paired with
            // AsTimestampNoUtc in ToDto.
            entity.Date = dto.Date.AsDateNoUtc();
            entity.NextVisitDate = dto.NextVisitDate.AsDateNoUtc();
            entity.Remarks = dto.Remarks;

            return entity;
        }

        //Entity -> Dto
        public static EmployeeHealthCheckDto ToDto(this EmployeeHealthCheck2 entity)
        {
            var dto = new EmployeeHealthCheckDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdEmployee = entity.IdEmployee;
            dto.IsSuitable = entity.IsSuitable;
            dto.HasPrescriptions = entity.HasPrescriptions;
            dto.HasLimitations = entity.HasLimitations;
            // These two calls must stay the NoUtc counterparts of the ToEntity helpers for dates
            // to survive a round trip.
            dto.Date = entity.Date.AsTimestampNoUtc();
            dto.NextVisitDate = entity.NextVisitDate.AsTimestampNoUtc();
            dto.Remarks = entity.Remarks;

            return dto;
        }

        public static IEnumerable<EmployeeHealthCheck2> ToEntities(this IEnumerable<EmployeeHealthCheckDto> dtos)
        {
            // The deferred Select means the conversion runs on each enumeration of the result.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
