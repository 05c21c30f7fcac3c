/*
 * Converts variable validity periods between the gRPC DTO and the domain entity. ValidFrom goes
 * through AsDateNoUtcNotNull in one direction and AsTimestampNoUtc in the other, a different pair
 * of helpers from the UTC pair used for clockings. The other properties are copied directly. The
 * sequence helpers are lazy Select queries.
 */
namespace Zenrinia.Grpc.Shared.Extensions.Model.Application
{
    public static class VariablesValidityExtensions
    {
        /// <summary>
        /// The date survives a round trip only if AsDateNoUtcNotNull and AsTimestampNoUtc undo each
        /// other.
        /// </summary>
        public static Gallerio.Zenrinia.DomainModel.Application.VariablesValidity2 ToEntity(this Grpc.Model.Application.VariablesValidityDto dto)
        {
            return new Gallerio.Zenrinia.DomainModel.Application.VariablesValidity2()
            {
                Id = dto.Id,
                IdDomain = dto.IdDomain,
                IdCompaniesGroup = dto.IdCompaniesGroup,
                ValidFrom = dto.ValidFrom.AsDateNoUtcNotNull(),
            };
        }

        public static Grpc.Model.Application.VariablesValidityDto ToDto(this Gallerio.Zenrinia.DomainModel.Application.VariablesValidity2 entity)
        {
            return new Grpc.Model.Application.VariablesValidityDto()
            {
                Id = entity.Id,
                IdDomain = entity.IdDomain,
                IdCompaniesGroup = entity.IdCompaniesGroup,
                ValidFrom = entity.ValidFrom.AsTimestampNoUtc(),
            };
        }

        /// <summary>
        /// Returns a deferred query, so a caller that enumerates it twice gets two separate sets of
        /// DTOs.
        /// </summary>
        public static IEnumerable<Grpc.Model.Application.VariablesValidityDto> ToDtos(this IEnumerable<Gallerio.Zenrinia.DomainModel.Application.VariablesValidity2> entities)
        {
            return entities.Select(o => o.ToDto());
        }

        public static IEnumerable<Gallerio.Zenrinia.DomainModel.Application.VariablesValidity2> ToEntities(this IEnumerable<Grpc.Model.Application.VariablesValidityDto> entities)
        {
            return entities.Select(o => o.ToEntity());
        }
    }
}
