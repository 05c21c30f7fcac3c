/*
 * Maps rotation bindings between the domain entity and the gRPC DTO. Each binding joins an
 * employee to a rotation period, a planning unit and a band position, all by id. Every field is a
 * direct copy, and the collection helpers map item by item into arrays.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps PlanningRotationBinding2 to and from PlanningRotationBindingDto.
/// </summary>
public static class PlanningRotationBindingExtensions
{
    /// <summary>
    /// No id is checked here. A zero or dangling IdPlanningRotationPeriod or IdEmployee is carried
    /// into the entity exactly as the client sent it.
    /// </summary>
    public static PlanningRotationBinding2 ToEntity(this PlanningRotationBindingDto dto)
        => new PlanningRotationBinding2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdEmployee = dto.IdEmployee,
            IdPlanningRotationPeriod = dto.IdPlanningRotationPeriod,
            IdPlanningUnit = dto.IdPlanningUnit,
            IdBandPlanningUnitPosition = dto.IdBandPlanningUnitPosition,
        };

    public static PlanningRotationBindingDto ToDto(this PlanningRotationBinding2 entity)
        => new PlanningRotationBindingDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdEmployee = entity.IdEmployee,
            IdPlanningRotationPeriod = entity.IdPlanningRotationPeriod,
            IdPlanningUnit = entity.IdPlanningUnit,
            IdBandPlanningUnitPosition = entity.IdBandPlanningUnitPosition,
        };

    /// <summary>
    /// The result is a materialized array, so later reads do not re-run the mapping or see changes
    /// to the source sequence.
    /// </summary>
    public static IEnumerable<PlanningRotationBinding2> ToEntities(this IEnumerable<PlanningRotationBindingDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<PlanningRotationBindingDto> ToDtos(this IEnumerable<PlanningRotationBinding2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
