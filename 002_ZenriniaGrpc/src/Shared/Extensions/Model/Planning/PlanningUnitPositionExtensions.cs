/*
 * Converts planning unit positions between the gRPC DTO and the domain entity. Each one holds ids
 * for a domain, a planning unit and a planning position, plus an Index.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Model.Planning;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Planning;

/// <summary>
/// Maps PlanningUnitPosition2 to and from PlanningUnitPositionDto.
/// </summary>
public static class PlanningUnitPositionExtensions
{
    /// <summary>
    /// No field is transformed in either direction. Every value, Index included, is assigned as it
    /// is.
    /// </summary>
    public static PlanningUnitPosition2 ToEntity(this PlanningUnitPositionDto dto)
        => new PlanningUnitPosition2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdPlanningUnit = dto.IdPlanningUnit,
            IdPlanningPosition = dto.IdPlanningPosition,
            Index = dto.Index,
        };

    public static PlanningUnitPositionDto ToDto(this PlanningUnitPosition2 entity)
        => new PlanningUnitPositionDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdPlanningUnit = entity.IdPlanningUnit,
            IdPlanningPosition = entity.IdPlanningPosition,
            Index = entity.Index,
        };

    /// <summary>
    /// Both sequence mappers are eager and return arrays built at call time.
    /// </summary>
    public static IEnumerable<PlanningUnitPosition2> ToEntities(this IEnumerable<PlanningUnitPositionDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<PlanningUnitPositionDto> ToDtos(this IEnumerable<PlanningUnitPosition2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
