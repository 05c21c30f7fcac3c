/*
 * Maps employee events between the gRPC DTO and the domain entity. Ids, category and quantity copy
 * straight across, the event date uses the NoUtc date helpers, and the two text fields are
 * null-guarded only outbound. Inbound sequences convert lazily through ToEntity.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class EmployeeEventExtensions
    {
        //Dto -> Entity
        public static EmployeeEvent2 ToEntity(this EmployeeEventDto dto)
        {
            var entity = new EmployeeEvent2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdEmployee = dto.IdEmployee;
            // EventDate uses the NotNull date helper here and AsTimestampNoUtc in ToDto. Keep both
            // sides on the NoUtc pair.
            entity.EventDate = dto.EventDate.AsDateNoUtcNotNull();
            entity.IdEmployeeEventsCategory = dto.IdEmployeeEventsCategory;
            entity.Quantity = dto.Quantity;
            entity.Description = dto.Description;
            entity.Remarks = dto.Remarks;

            return entity;
        }

        //Entity -> Dto
        public static EmployeeEventDto ToDto(this EmployeeEvent2 entity)
        {
            var dto = new EmployeeEventDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdEmployee = entity.IdEmployee;
            dto.EventDate = entity.EventDate.AsTimestampNoUtc();
            dto.IdEmployeeEventsCategory = entity.IdEmployeeEventsCategory;
            dto.Quantity = entity.Quantity;
            // Description and Remarks become empty strings when null, so the DTO never carries
            // null text.
            dto.Description = entity.Description ?? string.Empty;
            dto.Remarks = entity.Remarks ?? string.Empty;

            return dto;
        }

        public static IEnumerable<EmployeeEvent2> ToEntities(this IEnumerable<EmployeeEventDto> dtos)
        {
            // A null element fails only when the lazy sequence reaches it, because ToEntity reads
            // dto.Id.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
