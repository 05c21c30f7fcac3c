/*
 * Moves an employee's family members between EmployeeFamilyMember2 and EmployeeFamilyMemberDto.
 * Ids are copied in both directions. The name and legal identification strings are copied as sent
 * on the way to the entity but made non-null on the way to the DTO.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class EmployeeFamilyMemberExtensions
    {
        //Dto -> Entity
        public static EmployeeFamilyMember2 ToEntity(this EmployeeFamilyMemberDto dto)
        {
            // A null dto throws NullReferenceException at the first property read.
            var entity = new EmployeeFamilyMember2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdEmployee = dto.IdEmployee;
            entity.FirstName = dto.FirstName;
            entity.LastName = dto.LastName;
            entity.LegalIdentificationCode = dto.LegalIdentificationCode;

            return entity;
        }

        //Entity -> Dto
        public static EmployeeFamilyMemberDto ToDto(this EmployeeFamilyMember2 entity)
        {
            var dto = new EmployeeFamilyMemberDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdEmployee = entity.IdEmployee;
            // FirstName, LastName and LegalIdentificationCode become string.Empty when null on the
            // entity.
            dto.FirstName = entity.FirstName ?? string.Empty;
            dto.LastName = entity.LastName ?? string.Empty;
            dto.LegalIdentificationCode = entity.LegalIdentificationCode ?? string.Empty;

            return dto;
        }

        public static IEnumerable<EmployeeFamilyMember2> ToEntities(this IEnumerable<EmployeeFamilyMemberDto> dtos)
        {
            // This is a lazy Select with no ToArray. Mapping runs on each enumeration and produces
            // new entities each time, and errors appear only then.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
