/*
 * Converts planned shifts between the gRPC DTO and the domain entity. The id fields and
 * Constrained are copied as they are, and both shift bounds pass through date-time helpers.
 * ToEntity and ToDto mirror each other, and the sequence versions run them eagerly into arrays.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Model.Planning;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Planning;

/// <summary>
/// Maps PlannedShift2 to and from PlannedShiftDto.
/// </summary>
public static class PlannedShiftExtensions
{
    /// <summary>
    /// FromDateTime and ToDateTime both use AsDateWithTimeNoUtcNotNull, which pairs with
    /// AsTimestampNoUtc in ToDto.
    /// </summary>
    public static PlannedShift2 ToEntity(this PlannedShiftDto dto)
        => new PlannedShift2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdPlanningSimulation = dto.IdPlanningSimulation,
            IdPlanningUnit = dto.IdPlanningUnit,
            IdPlanningUnitPosition = dto.IdPlanningUnitPosition,
            IdEmployee = dto.IdEmployee,
            FromDateTime = dto.FromDateTime.AsDateWithTimeNoUtcNotNull(),
            ToDateTime = dto.ToDateTime.AsDateWithTimeNoUtcNotNull(),
            Constrained = dto.Constrained,
        };

    public static PlannedShiftDto ToDto(this PlannedShift2 entity)
        => new PlannedShiftDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdPlanningSimulation = entity.IdPlanningSimulation,
            IdPlanningUnit = entity.IdPlanningUnit,
            IdPlanningUnitPosition = entity.IdPlanningUnitPosition,
            IdEmployee = entity.IdEmployee,
            FromDateTime = entity.FromDateTime.AsTimestampNoUtc(),
            ToDateTime = entity.ToDateTime.AsTimestampNoUtc(),
            Constrained = entity.Constrained,
        };

    /// <summary>
    /// ToArray sends every element through ToEntity at once. A null element therefore fails here
    /// rather than later, and the caller gets a fixed snapshot.
    /// </summary>
    public static IEnumerable<PlannedShift2> ToEntities(this IEnumerable<PlannedShiftDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<PlannedShiftDto> ToDtos(this IEnumerable<PlannedShift2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
