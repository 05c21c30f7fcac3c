/*
 * Converts work risk catalogue entries between the gRPC DTO and the domain entity. Ids and name
 * are copied, with the name null-guarded outbound. Inbound sequences convert lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class WorkRiskExtensions
    {
        //Dto -> Entity
        public static WorkRisk2 ToEntity(this WorkRiskDto dto)
        {
            var entity = new WorkRisk2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.Name = dto.Name;

            return entity;
        }

        //Entity -> Dto
        public static WorkRiskDto ToDto(this WorkRisk2 entity)
        {
            var dto = new WorkRiskDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            // Coalescing keeps null off the DTO. A null Name round-trips as an empty string.
            dto.Name = entity.Name ?? string.Empty;

            return dto;
        }

        public static IEnumerable<WorkRisk2> ToEntities(this IEnumerable<WorkRiskDto> dtos)
        {
            // Each enumeration repeats the mapping and yields new entities.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
