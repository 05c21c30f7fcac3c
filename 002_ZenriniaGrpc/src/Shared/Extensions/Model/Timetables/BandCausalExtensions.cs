/*
 * Maps band causals between the domain entity and the gRPC DTO. Name and ExternalReference are
 * copied, becoming "" when null on the way out. CausalType is cast by number between the domain
 * and gRPC enums.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps BandCausal2 to and from BandCausalDto.
/// </summary>
public static class BandCausalExtensions
{
    /// <summary>
    /// The cast keeps the underlying number. A DTO CausalType of 0 becomes BandCausalType2 value 0,
    /// so both enums must keep the same numbering.
    /// </summary>
    public static BandCausal2 ToEntity(this BandCausalDto dto)
        => new BandCausal2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            Name = dto.Name,
            ExternalReference = dto.ExternalReference,
            CausalType = (global::Gallerio.Zenrinia.DomainModel.Timetables.BandCausalType2)dto.CausalType,
        };

    public static BandCausalDto ToDto(this BandCausal2 entity)
        => new BandCausalDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            Name = entity.Name ?? string.Empty,
            ExternalReference = entity.ExternalReference ?? string.Empty,
            CausalType = (global::Zenrinia.Grpc.Model.Timetables.BandCausalType)entity.CausalType,
        };

    public static IEnumerable<BandCausal2> ToEntities(this IEnumerable<BandCausalDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<BandCausalDto> ToDtos(this IEnumerable<BandCausal2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
