/*
 * Maps employee categories between EmployeeCategory2 and EmployeeCategoryDto field by field.
 * IdParent and Level are copied without any check that they agree with each other, and
 * ExternalReference and PayCode pass through untouched.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class EmployeeCategoryExtensions 
    {
        public static EmployeeCategory2 ToEntity(this EmployeeCategoryDto dto) 
            => new EmployeeCategory2 
            { 
                ExternalReference =  dto.ExternalReference,
                Id =  dto.Id,
                IdCompany =  dto.IdCompany,
                IdParent =  dto.IdParent,
                Level =  dto.Level,
                Name =  dto.Name,
                PayCode =  dto.PayCode
            };

        public static EmployeeCategoryDto ToDto(this EmployeeCategory2 entity) 
            => new EmployeeCategoryDto 
            { 
                                ExternalReference = entity.ExternalReference, 
                                Id = entity.Id, 
                                IdCompany = entity.IdCompany, 
                                IdParent = entity.IdParent, 
                                Level = entity.Level, 
                                Name = entity.Name, 
                                PayCode = entity.PayCode
            };

        /// <summary>
        /// Lazy projection: nothing is mapped until the result is enumerated, and every pass
        /// creates new DTOs.
        /// </summary>
        public static IEnumerable<EmployeeCategoryDto> ToDtos(this IEnumerable<EmployeeCategory2> entities) 
            => entities.Select( o => o.ToDto());

        /// <summary>
        /// Deferred as well; a null DTO in the source throws NullReferenceException only when
        /// enumeration reaches it.
        /// </summary>
        public static IEnumerable<EmployeeCategory2> ToEntities(this IEnumerable<EmployeeCategoryDto> entities) 
            => entities.Select( o => o.ToEntity());
    }
}
