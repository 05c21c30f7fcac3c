/*
 * Converts employee levels between EmployeeLevel2 and EmployeeLevelDto by copying Id,
 * IdCompaniesGroup, Code and Name. Null strings are turned into empty ones only on the DTO side.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class EmployeeLevelExtensions
    {
        //Dto -> Entity
        public static EmployeeLevel2 ToEntity(this EmployeeLevelDto dto)
        {
            // Code and Name are stored exactly as the DTO holds them.
            var entity = new EmployeeLevel2();

            entity.Id = dto.Id;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.Code = dto.Code;
            entity.Name = dto.Name;

            return entity;
        }

        //Entity -> Dto
        public static EmployeeLevelDto ToDto(this EmployeeLevel2 entity)
        {
            var dto = new EmployeeLevelDto();

            dto.Id = entity.Id;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            // A null Code or Name becomes string.Empty.
            dto.Code = entity.Code ?? string.Empty;
            dto.Name = entity.Name ?? string.Empty;

            return dto;
        }

        public static IEnumerable<EmployeeLevel2> ToEntities(this IEnumerable<EmployeeLevelDto> dtos)
        {
            // Mapping is deferred: nothing is mapped until the result is enumerated, and every
            // enumeration maps again.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
