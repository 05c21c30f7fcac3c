/*
 * Copies a band shift model profile item between its domain entity and its gRPC DTO, field by
 * field in both directions. The collection helpers run each element through the single-item
 * methods. Ids and ItemIndex pass through unchanged and unvalidated, so a round trip gives back
 * equal values.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps BandShiftModelProfileItem2 to and from BandShiftModelProfileItemDto.
/// </summary>
public static class BandShiftModelProfileItemExtensions
{
    public static BandShiftModelProfileItem2 ToEntity(this BandShiftModelProfileItemDto dto)
        => new BandShiftModelProfileItem2()
        {
            Id = dto.Id,
            IdBandShiftModelProfile = dto.IdBandShiftModelProfile,
            IdBandShiftModel = dto.IdBandShiftModel,
            ItemIndex = dto.ItemIndex,
        };

    public static BandShiftModelProfileItemDto ToDto(this BandShiftModelProfileItem2 entity)
        => new BandShiftModelProfileItemDto()
        {
            Id = entity.Id,
            IdBandShiftModelProfile = entity.IdBandShiftModelProfile,
            IdBandShiftModel = entity.IdBandShiftModel,
            ItemIndex = entity.ItemIndex,
        };

    /// <summary>
    /// ToArray runs the mapping at once and keeps input order. An empty sequence gives an empty
    /// array, and a null element throws when ToEntity reads its Id.
    /// </summary>
    public static IEnumerable<BandShiftModelProfileItem2> ToEntities(this IEnumerable<BandShiftModelProfileItemDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<BandShiftModelProfileItemDto> ToDtos(this IEnumerable<BandShiftModelProfileItem2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
