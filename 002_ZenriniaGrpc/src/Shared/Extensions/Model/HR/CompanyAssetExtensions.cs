/*
 * Converts company assets between the gRPC CompanyAssetDto and the domain CompanyAsset2 entity.
 * Each direction copies the same seven fields one to one, with no defaults and no null handling.
 * The collection methods wrap the single-item converters in a LINQ Select without ToArray, so they
 * return deferred sequences.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Model.HR;
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.HR
{
    public static class CompanyAssetExtensions
    {
        //Dto -> Entity
        public static CompanyAsset2 ToEntity(this CompanyAssetDto dto)
        {
            var entity = new CompanyAsset2();

            entity.Id = dto.Id;
            entity.IdDomain = dto.IdDomain;
            entity.IdCompany = dto.IdCompany;
            entity.IdAssignedEmployee = dto.IdAssignedEmployee;
            entity.Code = dto.Code;
            entity.Name = dto.Name;
            entity.Remarks = dto.Remarks;

            return entity;           
        }

        //Entity -> Dto
        public static CompanyAssetDto ToDto(this CompanyAsset2 entity)
        {
            var dto = new CompanyAssetDto();

            dto.Code = entity.Code;
            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            dto.IdDomain = entity.IdDomain;
            dto.IdAssignedEmployee = entity.IdAssignedEmployee;
            dto.Name = entity.Name;
            dto.Remarks = entity.Remarks;

            return dto;
        }

        //Entity -> Dto
        public static IEnumerable<CompanyAssetDto> ToDtos(this IEnumerable<CompanyAsset2> entities)
        {
            // Nothing is converted until the result is enumerated. Each enumeration builds new
            // DTOs again from the source as it is at that moment.
            return entities
                .Select(o => o.ToDto());
        }

        public static IEnumerable<CompanyAsset2> ToEntities(this IEnumerable<CompanyAssetDto> entities)
        {
            return entities
                .Select(o => o.ToEntity());
        }        
    }
}
