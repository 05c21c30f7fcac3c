/*
 * Converts planning positions between the gRPC DTO and the domain entity by copying ids, Name,
 * Color and the two competence fields one to one.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Model.Planning;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Planning;

/// <summary>
/// Maps PlanningPosition2 to and from PlanningPositionDto.
/// </summary>
public static class PlanningPositionExtensions
{
    /// <summary>
    /// The competence fields are passed as whole strings. Their content is not parsed or checked
    /// here.
    /// </summary>
    public static PlanningPosition2 ToEntity(this PlanningPositionDto dto)
        => new PlanningPosition2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdCompany = dto.IdCompany,
            Name = dto.Name,
            Color = dto.Color,
            CompetencesForInclusion = dto.CompetencesForInclusion,
            CompetencesForExclusion = dto.CompetencesForExclusion,
        };

    /// <summary>
    /// All four strings get an empty-string fallback. An entity with a null Color reaches the DTO
    /// as empty and comes back from ToEntity as empty, not null.
    /// </summary>
    public static PlanningPositionDto ToDto(this PlanningPosition2 entity)
        => new PlanningPositionDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdCompany = entity.IdCompany,
            Name = entity.Name ?? string.Empty,
            Color = entity.Color ?? string.Empty,
            CompetencesForInclusion = entity.CompetencesForInclusion ?? string.Empty,
            CompetencesForExclusion = entity.CompetencesForExclusion ?? string.Empty,
        };

    public static IEnumerable<PlanningPosition2> ToEntities(this IEnumerable<PlanningPositionDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Both sequence mappers build arrays, so each element is mapped once, at call time.
    /// </summary>
    public static IEnumerable<PlanningPositionDto> ToDtos(this IEnumerable<PlanningPosition2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
