/*
 * Maps employee competences between the gRPC DTO and the domain entity in both directions by
 * copying the same six fields, and the sequence methods reuse the single-item mappings.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies {

    public static class EmployeeCompetenceExtensions {

        /// <summary>
        /// A null dto throws NullReferenceException when its first field is read.
        /// </summary>
        public static EmployeeCompetence2 ToEntity(this EmployeeCompetenceDto dto) {
            var o = new EmployeeCompetence2 {
                IdDomain = dto.IdDomain,
                IdCompaniesGroup = dto.IdCompaniesGroup,
                Code = dto.Code,
                Name = dto.Name,
                BondedToPlanningUnit = dto.BondedToPlanningUnit,

            };

            // Id is copied after the initializer, which still yields an exact six-field copy.
            o.Id = dto.Id;

            return o;
        }

        public static EmployeeCompetenceDto ToDto(this EmployeeCompetence2 entity) {

            return new EmployeeCompetenceDto {
                BondedToPlanningUnit = entity.BondedToPlanningUnit,
                Code = entity.Code,
                Id = entity.Id,
                IdCompaniesGroup = entity.IdCompaniesGroup,
                IdDomain = entity.IdDomain,
                Name = entity.Name
            };
        }

        public static IEnumerable<EmployeeCompetenceDto> ToDtos(this IEnumerable<EmployeeCompetence2> entities) {
            // Select is lazy, so each entity is mapped only when the result is enumerated, and
            // again on every re-enumeration.
            return entities.Select(o => o.ToDto());
        }

        public static IEnumerable<EmployeeCompetence2> ToEntities(this IEnumerable<EmployeeCompetenceDto> entities) {
            return entities.Select(o => o.ToEntity());
        }
    }
}
