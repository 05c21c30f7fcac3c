/*
 * Converts per-company access configuration between the domain entity and a DTO from the Jobs
 * namespace, unlike the other access DTOs. Four properties are copied directly both ways: Id,
 * IdDomain, IdCompany and TmcTerminalsOnRS485. The sequence helpers build arrays eagerly from the
 * single-item methods.
 */
using Zenrinia.Grpc.Model.Jobs;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Accesses
{
    public static class CompanyAccessesConfigurationExtensions
    {
        /// <summary>
        /// Values are assigned without checks, so an IdDomain or IdCompany that does not match is
        /// passed along unchanged.
        /// </summary>
        public static Gallerio.Zenrinia.DomainModel.Accesses.CompanyAccessesConfiguration ToEntity(this Zenrinia.Grpc.Model.Jobs.CompanyAccessesConfigurationDto dto)
        {
            return new Gallerio.Zenrinia.DomainModel.Accesses.CompanyAccessesConfiguration()
            {
                Id = dto.Id,
                IdDomain = dto.IdDomain,
                IdCompany = dto.IdCompany,
                TmcTerminalsOnRS485 = dto.TmcTerminalsOnRS485,
            };
        }

        /// <summary>
        /// Mirrors ToEntity, so the two stay symmetric only while both list the same properties.
        /// </summary>
        public static Zenrinia.Grpc.Model.Jobs.CompanyAccessesConfigurationDto ToDto(this Gallerio.Zenrinia.DomainModel.Accesses.CompanyAccessesConfiguration entity)
        {
            return new Zenrinia.Grpc.Model.Jobs.CompanyAccessesConfigurationDto()
            {
                Id = entity.Id,
                IdDomain = entity.IdDomain,
                IdCompany = entity.IdCompany,
                TmcTerminalsOnRS485 = entity.TmcTerminalsOnRS485,
            };
        }

        /// <summary>
        /// ToArray converts every entity immediately. An empty input gives an empty array.
        /// </summary>
        public static IEnumerable<Zenrinia.Grpc.Model.Jobs.CompanyAccessesConfigurationDto> ToDtos(this IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.CompanyAccessesConfiguration> entities)
        {
            return entities.Select(o => o.ToDto()).ToArray();
        }

        public static IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.CompanyAccessesConfiguration> ToEntities(this IEnumerable<Zenrinia.Grpc.Model.Jobs.CompanyAccessesConfigurationDto> entities)
        {
            return entities.Select(o => o.ToEntity()).ToArray();
        }


    }
}
