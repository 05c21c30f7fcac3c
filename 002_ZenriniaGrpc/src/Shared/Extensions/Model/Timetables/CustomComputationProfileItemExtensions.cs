/*
 * Converts custom computation profile items between entity and DTO, either singly or as sequences.
 * Both directions copy the same five fields with no conversion or null handling, so a round trip
 * returns equal values.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps CustomComputationProfileItem to and from CustomComputationProfileItemDto.
/// </summary>
public static class CustomComputationProfileItemExtensions
{
    /// <summary>
    /// Reads dto members directly, so a null dto throws NullReferenceException.
    /// </summary>
    public static CustomComputationProfileItem ToEntity(this CustomComputationProfileItemDto dto)
        => new CustomComputationProfileItem()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdCustomComputationProfile = dto.IdCustomComputationProfile,
            IdRecalculation = dto.IdRecalculation,
            Priority = dto.Priority,
        };

    public static CustomComputationProfileItemDto ToDto(this CustomComputationProfileItem entity)
        => new CustomComputationProfileItemDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdCustomComputationProfile = entity.IdCustomComputationProfile,
            IdRecalculation = entity.IdRecalculation,
            Priority = entity.Priority,
        };

    /// <summary>
    /// ToArray runs every mapping before returning, so a failing item surfaces here, and the result
    /// can be enumerated many times without mapping again.
    /// </summary>
    public static IEnumerable<CustomComputationProfileItem> ToEntities(this IEnumerable<CustomComputationProfileItemDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<CustomComputationProfileItemDto> ToDtos(this IEnumerable<CustomComputationProfileItem> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
