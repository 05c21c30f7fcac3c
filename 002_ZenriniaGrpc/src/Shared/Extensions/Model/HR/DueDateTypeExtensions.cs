/*
 * Converts due date types between DueDateTypeDto and the DueDateType entity. Each direction copies
 * the id, domain id, companies group id and name, and no field is transformed or defaulted.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class DueDateTypeExtensions
    {
        //Dto -> Entity
        public static DueDateType ToEntity(this DueDateTypeDto dto)
        {
            var entity = new DueDateType();

            entity.Id = dto.Id; 
            entity.IdDomain = dto.IdDomain;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.Name = dto.Name;

            return entity;           
        }

        //Entity -> Dto
        public static DueDateTypeDto ToDto(this DueDateType entity)
        {
            var dto = new DueDateTypeDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            dto.Name = entity.Name;

            return dto;
        }

        //Entity -> Dto
        public static IEnumerable<DueDateTypeDto> ToDtos(this IEnumerable<DueDateType> entities)
        {
            // ToArray runs every conversion at once, so the caller gets a fixed array rather than
            // a sequence re-evaluated on each enumeration. A null source makes Select throw
            // ArgumentNullException.
            return entities
                .Select(o => o.ToDto()).ToArray();
        }

        public static IEnumerable<DueDateType> ToEntities(this IEnumerable<DueDateTypeDto> entities)
        {
            return entities.Select(o => o.ToEntity())
                .ToArray();
        }        
    }
}
