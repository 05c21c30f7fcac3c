/*
 * Converts employee-to-work-risk links between the gRPC DTO and the domain entity. Only
 * identifiers are involved, so each side copies four ids unchanged. Both sequence helpers map
 * element by element, deferred.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class EmployeeWorkRiskExtensions
    {
        //Dto -> Entity
        public static EmployeeWorkRisk2 ToEntity(this EmployeeWorkRiskDto dto)
        {
            var entity = new EmployeeWorkRisk2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdEmployee = dto.IdEmployee;
            entity.IdWorkRisk = dto.IdWorkRisk;

            return entity;
        }

        //Entity -> Dto
        public static EmployeeWorkRiskDto ToDto(this EmployeeWorkRisk2 entity)
        {
            var dto = new EmployeeWorkRiskDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdEmployee = entity.IdEmployee;
            dto.IdWorkRisk = entity.IdWorkRisk;

            return dto;
        }

        public static IEnumerable<EmployeeWorkRisk2> ToEntities(this IEnumerable<EmployeeWorkRiskDto> dtos)
        {
            // Lazy: no entity exists until enumeration, and a null element fails only then.
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<EmployeeWorkRiskDto> ToDtos(this IEnumerable<EmployeeWorkRisk2> entities)
        {
            // A null source throws ArgumentNullException at once.
            return entities.Select(o => o.ToDto());
        }
    }
}
