/*
 * Converts access profiles between the gRPC DTO and the domain entity, carrying Id, IdCompany and
 * Description in both directions. The collection helpers use the single-item methods and call
 * ToArray, so conversion happens immediately and a null element fails during the call.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Accesses
{
    public static class AccessProfileExtensions
    {
        /// <summary>
        /// Entity properties other than the three copied keep their defaults.
        /// </summary>
        public static Gallerio.Zenrinia.DomainModel.Accesses.AccessProfile2 ToEntity(this Zenrinia.Grpc.Model.Accesses.AccessProfileDto dto)
        {
            return new Gallerio.Zenrinia.DomainModel.Accesses.AccessProfile2()
            {
                Id = dto.Id,
                IdCompany = dto.IdCompany,
                Description = dto.Description,
            };
        }

        /// <summary>
        /// Sets exactly the properties ToEntity reads, so a round trip preserves them.
        /// </summary>
        public static Zenrinia.Grpc.Model.Accesses.AccessProfileDto ToDto(this Gallerio.Zenrinia.DomainModel.Accesses.AccessProfile2 entity)
        {
            return new Zenrinia.Grpc.Model.Accesses.AccessProfileDto()
            {
                Description = entity.Description,
                Id = entity.Id,
                IdCompany = entity.IdCompany,
            };
        }

        public static IEnumerable<Zenrinia.Grpc.Model.Accesses.AccessProfileDto> ToDtos(this IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.AccessProfile2> entities)
        {
            return entities.Select(o => o.ToDto()).ToArray();
        }

        /// <summary>
        /// The parameter holds DTOs. The result is a fully built array.
        /// </summary>
        public static IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.AccessProfile2> ToEntities(this IEnumerable<Zenrinia.Grpc.Model.Accesses.AccessProfileDto> entities)
        {
            return entities.Select(o => o.ToEntity()).ToArray();
        }
    }
}
