/*
 * Converts companies-group records between the domain entity CompaniesGroup2 and CompaniesGroupDto
 * by copying Id, IdDomain, IsDomainDefault and Name one to one. The collection helpers reuse the
 * single-item methods and return a filled array.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.WellKnownTypes;
using Zenrinia.Grpc.Model.Companies;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class CompaniesGroupExtensions 
    {
        /// <summary>
        /// A null dto throws NullReferenceException on the first member read, and any entity
        /// property not listed here keeps its default value.
        /// </summary>
        public static CompaniesGroup2 ToEntity(this CompaniesGroupDto dto) 
            => new CompaniesGroup2 
            { 
                Id =  dto.Id,
                IdDomain =  dto.IdDomain,
                IsDomainDefault =  dto.IsDomainDefault,
                Name =  dto.Name
            };

        public static CompaniesGroupDto ToDto(this CompaniesGroup2 entity) 
            => new CompaniesGroupDto 
            { 
                 Id = entity.Id, 
                 IdDomain = entity.IdDomain, 
                 IsDomainDefault = entity.IsDomainDefault, 
                 Name = entity.Name
            };

        /// <summary>
        /// ToArray runs every ToDto call immediately, so later changes to the source sequence don't
        /// alter the returned array, and an empty source yields an empty array.
        /// </summary>
        public static IEnumerable<CompaniesGroupDto> ToDtos(this IEnumerable<CompaniesGroup2> entities) 
            => entities.Select( o => o.ToDto()).ToArray( );

        /// <summary>
        /// Same eager conversion for the inbound direction, building a new CompaniesGroup2 per
        /// element.
        /// </summary>
        public static IEnumerable<CompaniesGroup2> ToEntities(this IEnumerable<CompaniesGroupDto> entities) 
            => entities.Select( o => o.ToEntity()).ToArray( );
    }
}
