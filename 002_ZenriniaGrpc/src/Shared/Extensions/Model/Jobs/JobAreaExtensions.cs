/*
 * Converts job areas between the gRPC DTO and the domain entity by copying Id, IdCompany and Name.
 * ToEntities maps a sequence lazily through ToEntity.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class JobAreaExtensions
    {
        //Dto -> Entity
        public static JobArea2 ToEntity(this JobAreaDto dto)
        {
            var entity = new JobArea2();

            entity.Id = dto.Id;
            entity.IdCompany = dto.IdCompany;
            entity.Name = dto.Name;

            return entity;
        }

        //Entity -> Dto
        public static JobAreaDto ToDto(this JobArea2 entity)
        {
            var dto = new JobAreaDto();

            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            // A null Name is sent as an empty string, so an entity with no name comes back from
            // ToEntity with an empty one.
            dto.Name = entity.Name ?? string.Empty;

            return dto;
        }

        public static IEnumerable<JobArea2> ToEntities(this IEnumerable<JobAreaDto> dtos)
        {
            return dtos.Select(o => o.ToEntity());
        }
    }
}
