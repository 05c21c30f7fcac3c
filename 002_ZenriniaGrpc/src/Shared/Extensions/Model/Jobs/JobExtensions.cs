/*
 * Converts jobs between JobDto and the Job2 entity, copying identity, customer, area, type,
 * responsible, parent, level, value, location, notes and external reference fields. The one real
 * translation is IdSecondaryCustomer: the DTO uses 0 for no secondary customer, while the entity
 * holds null. Notes is defaulted to an empty string only on the way out. Both collection methods
 * build arrays eagerly.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class JobExtensions
    {
        //Dto -> Entity
        public static Job2 ToEntity(this JobDto dto)
        {
            var entity = new Job2();

            entity.Id = dto.Id;
            entity.IdCompany = dto.IdCompany;
            entity.Closed = dto.Closed;
            entity.IdCustomer = dto.IdCustomer;
            entity.Code = dto.Code;
            entity.IdJobArea = dto.IdJobArea;
            entity.IdJobResponsible = dto.IdJobResponsible;
            entity.IdJobType = dto.IdJobType;
            entity.IdParent = dto.IdParent;
            // For example, a DTO IdSecondaryCustomer of 0 becomes null, and one of 42 stays 42.
            // ToDto maps null back to 0, so a secondary customer whose id is 0 cannot be
            // represented.
            entity.IdSecondaryCustomer = dto.IdSecondaryCustomer == 0 ? null : dto.IdSecondaryCustomer;
            entity.JobValue = dto.JobValue;
            entity.Latitude = dto.Latitude;
            entity.Level = dto.Level;
            entity.Longitude = dto.Longitude;
            entity.Name = dto.Name;
            entity.Notes = dto.Notes;
            entity.Value1 = dto.Value1;
            entity.ExternalReference = dto.ExternalReference;

            return entity;           
        }

        //Entity -> Dto
        public static JobDto ToDto(this Job2 entity)
        {
            var dto = new JobDto();
            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            dto.Closed = entity.Closed;
            dto.IdCustomer = entity.IdCustomer;
            dto.Code = entity.Code;
            dto.IdJobArea = entity.IdJobArea;
            dto.IdJobResponsible = entity.IdJobResponsible;
            dto.IdJobType = entity.IdJobType;
            dto.IdParent = entity.IdParent;
            dto.IdSecondaryCustomer = entity.IdSecondaryCustomer ?? 0;
            dto.JobValue = entity.JobValue;
            dto.Latitude = entity.Latitude;
            dto.Level = entity.Level;
            dto.Longitude = entity.Longitude;
            dto.Name = entity.Name;
            // ToEntity copies Notes as it is, so an entity with null Notes comes back from a round
            // trip as an empty string.
            dto.Notes = entity.Notes ?? string.Empty;
            dto.Value1 = entity.Value1;
            dto.ExternalReference = entity.ExternalReference;

            return dto;
        }

        public static IEnumerable<JobDto> ToDtos(this IEnumerable<Job2> entities)
        {
            return entities
                .Select(o => o.ToDto())
                .ToArray();
        }

        public static IEnumerable<Job2> ToEntities(this IEnumerable<JobDto> entities)
        {
            return entities
                .Select(o => o.ToEntity())
                .ToArray();
        }        
    }
}
