/*
 * Converts customers between the gRPC DTO and the domain entity. Ids, name, external reference and
 * the closed flag are copied, with text null-guarded outbound. Inbound sequences convert lazily.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Jobs
{
    public static class CustomerExtensions
    {
        //Dto -> Entity
        public static Customer2 ToEntity(this CustomerDto dto)
        {
            var entity = new Customer2();

            entity.Id = dto.Id;
            entity.IdCompany = dto.IdCompany;
            entity.Name = dto.Name;
            entity.ExternalReference = dto.ExternalReference;
            entity.Closed = dto.Closed;

            return entity;
        }

        //Entity -> Dto
        public static CustomerDto ToDto(this Customer2 entity)
        {
            var dto = new CustomerDto();

            dto.Id = entity.Id;
            dto.IdCompany = entity.IdCompany;
            dto.Name = entity.Name ?? string.Empty;
            // ExternalReference and Name fall back to "" so the DTO holds no null. A round trip
            // therefore turns null into an empty string.
            dto.ExternalReference = entity.ExternalReference ?? string.Empty;
            dto.Closed = entity.Closed;

            return dto;
        }

        public static IEnumerable<Customer2> ToEntities(this IEnumerable<CustomerDto> dtos)
        {
            // Deferred: mapping runs per element on each enumeration.
            return dtos.Select(o => o.ToEntity());
        }
    }
}
