/*
 * Converts records of protection devices delivered to employees between the gRPC DTO and the
 * domain entity. Ids copy directly, and the delivery time crosses through the local-time and UTC
 * timestamp helpers. Both sequence helpers convert lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class EmployeeProtectionDeviceExtensions
    {
        //Dto -> Entity
        public static EmployeeProtectionDevice2 ToEntity(this EmployeeProtectionDeviceDto dto)
        {
            var entity = new EmployeeProtectionDevice2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdEmployee = dto.IdEmployee;
            entity.IdProtectionDevice = dto.IdProtectionDevice;
            // Delivered is read with the plain AsLocalTime helper and written back in ToDto with
            // AsTimestampUtc. Keep that pair together when changing either side.
            entity.Delivered = dto.Delivered.AsLocalTime();

            return entity;
        }

        //Entity -> Dto
        public static EmployeeProtectionDeviceDto ToDto(this EmployeeProtectionDevice2 entity)
        {
            var dto = new EmployeeProtectionDeviceDto();

            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdEmployee = entity.IdEmployee;
            dto.IdProtectionDevice = entity.IdProtectionDevice;
            dto.Delivered = entity.Delivered.AsTimestampUtc();

            return dto;
        }

        public static IEnumerable<EmployeeProtectionDevice2> ToEntities(this IEnumerable<EmployeeProtectionDeviceDto> dtos)
        {
            // Both sequence helpers defer work: entities or DTOs are built only as the caller
            // enumerates, and again on every pass.
            return dtos.Select(o => o.ToEntity());
        }

        public static IEnumerable<EmployeeProtectionDeviceDto> ToDtos(this IEnumerable<EmployeeProtectionDevice2> entities)
        {
            return entities.Select(o => o.ToDto());
        }
    }
}
