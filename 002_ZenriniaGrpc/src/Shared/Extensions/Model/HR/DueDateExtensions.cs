/*
 * Converts due dates between DueDateDto and the DueDate entity. The date fields go through helpers
 * that differ by field: ArchivedDateTime uses AsLocalTime inbound and AsTimestampUtc outbound,
 * while ExpiryDate uses the NoUtc helpers both ways. TargetObjectType is cast numerically between
 * two same-named enums, one on each side. The collection methods return arrays built eagerly.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class DueDateExtensions
    {
        //Dto -> Entity
        public static DueDate ToEntity(this DueDateDto dto)
        {
            var entity = new DueDate();

            // Keep each field's inbound helper matched with its outbound helper in ToDto, since
            // ArchivedDateTime and ExpiryDate use different pairs.
            entity.ArchivedDateTime = dto.ArchivedDateTime.AsLocalTime();
            entity.Description = dto.Description;
            entity.ExpiryDate = dto.ExpiryDate.AsDateNoUtc();
            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdDueDateType = dto.IdDueDateType;
            entity.IdEmployee = dto.IdEmployee;
            entity.IdRenewedByDueDate = dto.IdRenewedByDueDate;
            entity.IdTargetObject = dto.IdTargetObject;
            entity.IdUserArchived = dto.IdUserArchived;
            entity.IsArchived = dto.IsArchived;
            entity.Remarks = dto.Remarks;
            // Both namespaces imported above define DueDateTargetObjectType, so the type is fully
            // qualified to avoid an ambiguous reference. The cast maps by underlying value, not by
            // member name.
            entity.TargetObjectType = (Gallerio.Zenrinia.DomainModel.HR.DueDateTargetObjectType)dto.TargetObjectType;

            return entity;
        }

        //Entity -> Dto
        public static DueDateDto ToDto(this DueDate entity)
        {
            var dto = new DueDateDto();

            dto.ArchivedDateTime = entity.ArchivedDateTime.AsTimestampUtc();
            dto.Description = entity.Description;
            dto.ExpiryDate = entity.ExpiryDate.AsTimestampNoUtc();
            dto.Id = entity.Id;
            dto.IdDomain = entity.IdDomain;
            dto.IdDueDateType = entity.IdDueDateType;
            dto.IdEmployee = entity.IdEmployee;
            dto.IdRenewedByDueDate = entity.IdRenewedByDueDate;
            dto.IdTargetObject = entity.IdTargetObject;
            dto.IdUserArchived = entity.IdUserArchived;
            dto.IsArchived = entity.IsArchived;
            // Only Remarks is defaulted to empty on the way out; Description is assigned as it is,
            // null included.
            dto.Remarks = entity.Remarks ?? string.Empty;
            dto.TargetObjectType = (Zenrinia.Grpc.Model.HR.DueDateTargetObjectType)entity.TargetObjectType;

            return dto;
        }

        //Entity -> Dto
        public static IEnumerable<DueDateDto> ToDtos(this IEnumerable<DueDate> entities)
        {
            return entities
                .Select(o => o.ToDto())
                .ToArray();
        }

        public static IEnumerable<DueDate> ToEntities(this IEnumerable<DueDateDto> dtos)
        {
            return dtos
                .Select(o => o.ToEntity())
                .ToArray();
        }
    }
}
