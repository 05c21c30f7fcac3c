/*
 * Converts access configuration records between the gRPC DTO and the domain entity, singly or as
 * arrays built eagerly. All six properties are assigned directly, including BitSettings and
 * TerminalIds, with no conversion or validation.
 */
namespace Zenrinia.Grpc.Shared.Extensions.Model.Accesses
{
    public static class AccessConfigurationExtensions
    {
        /// <summary>
        /// Copies the values as they are, so an empty Description or TerminalIds value reaches the
        /// entity unchanged.
        /// </summary>
        public static Gallerio.Zenrinia.DomainModel.Accesses.AccessConfiguration2 ToEntity(this Zenrinia.Grpc.Model.Accesses.AccessConfigurationDto dto)
        {
            return new Gallerio.Zenrinia.DomainModel.Accesses.AccessConfiguration2()
            {
                Id = dto.Id,
                IdCompany = dto.IdCompany,
                Description = dto.Description,
                BitSettings = dto.BitSettings,
                RelExt = dto.RelExt,
                TerminalIds = dto.TerminalIds,
            };
        }

        /// <summary>
        /// Sets the same six properties as ToEntity, in a different order.
        /// </summary>
        public static Zenrinia.Grpc.Model.Accesses.AccessConfigurationDto ToDto(this Gallerio.Zenrinia.DomainModel.Accesses.AccessConfiguration2 entity)
        {
            return new Zenrinia.Grpc.Model.Accesses.AccessConfigurationDto()
            {
                BitSettings = entity.BitSettings,
                Description = entity.Description,
                Id = entity.Id,
                IdCompany = entity.IdCompany,
                RelExt = entity.RelExt,
                TerminalIds = entity.TerminalIds
            };
        }

        /// <summary>
        /// Converts every element before returning, through ToArray.
        /// </summary>
        public static IEnumerable<Zenrinia.Grpc.Model.Accesses.AccessConfigurationDto> ToDtos(this IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.AccessConfiguration2> entities)
        {
            return entities.Select(o => o.ToDto()).ToArray();
        }

        /// <summary>
        /// Eager in the same way as ToDtos.
        /// </summary>
        public static IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.AccessConfiguration2> ToEntities(this IEnumerable<Zenrinia.Grpc.Model.Accesses.AccessConfigurationDto> entities)
        {
            return entities.Select(o => o.ToEntity()).ToArray();
        }
    }
}
