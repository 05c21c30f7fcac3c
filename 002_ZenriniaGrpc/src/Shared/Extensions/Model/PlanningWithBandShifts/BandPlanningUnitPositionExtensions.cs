/*
 * Converts band planning unit positions between the gRPC DTO and the domain entity. They have the
 * same field set as the planning unit position mapping: ids for domain, unit and position, plus an
 * Index.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps BandPlanningUnitPosition2 to and from BandPlanningUnitPositionDto.
/// </summary>
public static class BandPlanningUnitPositionExtensions
{
    /// <summary>
    /// Every field is assigned as it is, with no conversion.
    /// </summary>
    public static BandPlanningUnitPosition2 ToEntity(this BandPlanningUnitPositionDto dto)
        => new BandPlanningUnitPosition2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdPlanningUnit = dto.IdPlanningUnit,
            IdPlanningPosition = dto.IdPlanningPosition,
            Index = dto.Index,
        };

    /// <summary>
    /// The reverse direction copies the same five fields, with no string fields that would need a
    /// fallback.
    /// </summary>
    public static BandPlanningUnitPositionDto ToDto(this BandPlanningUnitPosition2 entity)
        => new BandPlanningUnitPositionDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdPlanningUnit = entity.IdPlanningUnit,
            IdPlanningPosition = entity.IdPlanningPosition,
            Index = entity.Index,
        };

    /// <summary>
    /// Both sequence mappers materialise arrays, so mapping happens once, at call time.
    /// </summary>
    public static IEnumerable<BandPlanningUnitPosition2> ToEntities(this IEnumerable<BandPlanningUnitPositionDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<BandPlanningUnitPositionDto> ToDtos(this IEnumerable<BandPlanningUnitPosition2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
