/*
 * Maps contract types between ContractType2 and ContractTypeDto, copying Id, IdCompaniesGroup,
 * Name and ContractualHoursAsMinutes unchanged. A stored 2400 stays 2400, since no unit conversion
 * happens here.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Companies
{
    public static class ContractTypeExtensions 
    {
        public static ContractType2 ToEntity(this ContractTypeDto dto) 
            => new ContractType2 
            { 
                IdCompaniesGroup =  dto.IdCompaniesGroup,
                Name =  dto.Name,
                ContractualHoursAsMinutes =  dto.ContractualHoursAsMinutes,
                Id =  dto.Id
            };

        public static ContractTypeDto ToDto(this ContractType2 entity) 
            => new ContractTypeDto 
            { 
                                ContractualHoursAsMinutes = entity.ContractualHoursAsMinutes, 
                                Id = entity.Id, 
                                IdCompaniesGroup = entity.IdCompaniesGroup, 
                                Name = entity.Name
            };

        /// <summary>
        /// There is no ToArray here: the sequence is lazy, so ToDto runs again on each enumeration
        /// and creates new DTOs each time, and a null element only throws when it is reached.
        /// </summary>
        public static IEnumerable<ContractTypeDto> ToDtos(this IEnumerable<ContractType2> entities) 
            => entities.Select( o => o.ToDto());

        /// <summary>
        /// Deferred in the same way for the inbound direction.
        /// </summary>
        public static IEnumerable<ContractType2> ToEntities(this IEnumerable<ContractTypeDto> entities) 
            => entities.Select( o => o.ToEntity());
    }
}
