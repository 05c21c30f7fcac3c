/*
 * Converts health-check attribute records between the gRPC DTO and the domain entity in both
 * directions. Identifiers link each record to its health check and sanitary attribute and are
 * copied unchanged. Text fields are null-guarded only when building the DTO. Both sequence helpers
 * map lazily through the single-item methods.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class EmployeeHealthCheckAttributeExtensions
    {
        //Dto -> Entity
        public static EmployeeHealthCheckAttribute2 ToEntity(this EmployeeHealthCheckAttributeDto dto)
        {
            var entity = new EmployeeHealthCheckAttribute2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdEmployeeHealthCheck = dto.IdEmployeeHealthCheck;
            entity.IdSanitaryAttribute = dto.IdSanitaryAttribute;
            entity.Description = dto.Description;
            entity.Remarks = dto.Remarks;

            return entity;
        }

        //Entity -> Dto
        public static EmployeeHealthCheckAttributeDto ToDto(this EmployeeHealthCheckAttribute2 entity)
        {
            var dto = new EmployeeHealthCheckAttributeDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdEmployeeHealthCheck = entity.IdEmployeeHealthCheck;
            dto.IdSanitaryAttribute = entity.IdSanitaryAttribute;
            // Coalescing keeps the DTO free of null strings. A null Description on the entity
            // round-trips back as an empty string, not null.
            dto.Description = entity.Description ?? string.Empty;
            dto.Remarks = entity.Remarks ?? string.Empty;

            return dto;
        }

        public static IEnumerable<EmployeeHealthCheckAttribute2> ToEntities(this IEnumerable<EmployeeHealthCheckAttributeDto> dtos)
        {
            // Results are lazy. Enumerating twice converts twice and gives different objects.
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<EmployeeHealthCheckAttributeDto> ToDtos(this IEnumerable<EmployeeHealthCheckAttribute2> entities)
        {
            // A null entities argument throws ArgumentNullException immediately, while a null
            // element throws only when reached during enumeration.
            return entities.Select(o => o.ToDto());
        }
    }
}
