/*
 * Converts employee tasks between EmployeeTask2 and EmployeeTaskDto. Besides the ids, Code and
 * Name, the WorkRisks and ProtectionDevices texts are carried over. All four strings are copied as
 * sent on the way to the entity and made non-null on the way to the DTO.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class EmployeeTaskExtensions
    {
        //Dto -> Entity
        public static EmployeeTask2 ToEntity(this EmployeeTaskDto dto)
        {
            // Nothing is validated; WorkRisks and ProtectionDevices are stored unchanged.
            var entity = new EmployeeTask2();

            entity.Id = dto.Id;
            entity.IdCompaniesGroup = dto.IdCompaniesGroup;
            entity.Code = dto.Code;
            entity.Name = dto.Name;
            entity.WorkRisks = dto.WorkRisks;
            entity.ProtectionDevices = dto.ProtectionDevices;

            return entity;
        }

        //Entity -> Dto
        public static EmployeeTaskDto ToDto(this EmployeeTask2 entity)
        {
            var dto = new EmployeeTaskDto();

            dto.Id = entity.Id;
            dto.IdCompaniesGroup = entity.IdCompaniesGroup;
            dto.Code = entity.Code ?? string.Empty;
            dto.Name = entity.Name ?? string.Empty;
            // WorkRisks and ProtectionDevices fall back to string.Empty, just like Code and Name.
            dto.WorkRisks = entity.WorkRisks ?? string.Empty;
            dto.ProtectionDevices = entity.ProtectionDevices ?? string.Empty;

            return dto;
        }

        public static IEnumerable<EmployeeTask2> ToEntities(this IEnumerable<EmployeeTaskDto> dtos)
        {
            // Mapping is deferred, and each enumeration creates fresh EmployeeTask2 objects.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
