/*
 * Maps cost centers between CostCenter2 and CostCenterDto, copying Code, Id, IdCompaniesGroup and
 * Name as they are, with no trimming or validation of Code.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class CostCenterExtensions 
    {
        public static CostCenter2 ToEntity(this CostCenterDto dto) 
            => new CostCenter2 
            { 
                Code =  dto.Code,
                Id =  dto.Id,
                IdCompaniesGroup =  dto.IdCompaniesGroup,
                Name =  dto.Name
            };

        public static CostCenterDto ToDto(this CostCenter2 entity) 
            => new CostCenterDto 
            { 
                 Code = entity.Code, 
                 Id = entity.Id, 
                 IdCompaniesGroup = entity.IdCompaniesGroup, 
                 Name = entity.Name
            };

        /// <summary>
        /// Deferred: each enumeration of the result re-runs ToDto and yields fresh objects, so
        /// materialize it if it will be walked more than once.
        /// </summary>
        public static IEnumerable<CostCenterDto> ToDtos(this IEnumerable<CostCenter2> entities) 
            => entities.Select( o => o.ToDto());

        /// <summary>
        /// ToEntities is deferred the same way; a null DTO throws only when enumeration reaches it.
        /// </summary>
        public static IEnumerable<CostCenter2> ToEntities(this IEnumerable<CostCenterDto> entities) 
            => entities.Select( o => o.ToEntity());
    }
}
