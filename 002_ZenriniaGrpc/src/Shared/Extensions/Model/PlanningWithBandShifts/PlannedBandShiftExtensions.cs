/*
 * Converts planned band shifts between the domain entity and the gRPC DTO, with list helpers built
 * on the single-item methods. Ids and Constrained are copied as they stand. DayDate is the only
 * field that changes form: it goes through a date helper on the way in and a timestamp helper on
 * the way out.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps PlannedBandShift2 to and from PlannedBandShiftDto.
/// </summary>
public static class PlannedBandShiftExtensions
{
    /// <summary>
    /// AsDateNoUtcNotNull here and AsTimestampNoUtc in ToDto are a pair. Changing one without the
    /// other can shift DayDate when a shift is sent out and read back.
    /// </summary>
    public static PlannedBandShift2 ToEntity(this PlannedBandShiftDto dto)
        => new PlannedBandShift2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdPlanningSimulation = dto.IdPlanningSimulation,
            IdPlanningUnit = dto.IdPlanningUnit,
            IdBandPlanningUnitPosition = dto.IdBandPlanningUnitPosition,
            IdEmployee = dto.IdEmployee,
            IdShiftBand = dto.IdShiftBand,
            DayDate = dto.DayDate.AsDateNoUtcNotNull(),
            Constrained = dto.Constrained,
        };

    public static PlannedBandShiftDto ToDto(this PlannedBandShift2 entity)
        => new PlannedBandShiftDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdPlanningSimulation = entity.IdPlanningSimulation,
            IdPlanningUnit = entity.IdPlanningUnit,
            IdBandPlanningUnitPosition = entity.IdBandPlanningUnitPosition,
            IdEmployee = entity.IdEmployee,
            IdShiftBand = entity.IdShiftBand,
            DayDate = entity.DayDate.AsTimestampNoUtc(),
            Constrained = entity.Constrained,
        };

    public static IEnumerable<PlannedBandShift2> ToEntities(this IEnumerable<PlannedBandShiftDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// The mapping runs eagerly, one DTO per entity in the same order. A null sequence makes Select
    /// throw before any element is mapped.
    /// </summary>
    public static IEnumerable<PlannedBandShiftDto> ToDtos(this IEnumerable<PlannedBandShift2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
