/*
 * Converts planning rules between the gRPC DTO and the domain entity. The rule type has a separate
 * enum on each side, and the Configuration string is carried through untouched.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Model.Planning;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Planning;

/// <summary>
/// Maps PlanningRule2 to and from PlanningRuleDto.
/// </summary>
public static class PlanningRuleExtensions
{
    /// <summary>
    /// RuleType is cast by its numeric value from the gRPC PlanningRuleType to the domain one, and
    /// the cast does not check the value. The two enums must keep the same numbers for the same
    /// members.
    /// </summary>
    public static PlanningRule2 ToEntity(this PlanningRuleDto dto)
        => new PlanningRule2()
        {
            Id = dto.Id,
            Name = dto.Name,
            IdDomain = dto.IdDomain,
            IdPlanningConfiguration = dto.IdPlanningConfiguration,
            Active = dto.Active,
            Configuration = dto.Configuration,
            RuleType = (global::Gallerio.Zenrinia.DomainModel.Planning.PlanningRuleType)dto.RuleType,
            CompetencesForInclusion = dto.CompetencesForInclusion,
            CompetencesForExclusion = dto.CompetencesForExclusion,
        };

    /// <summary>
    /// The reverse RuleType cast relies on the same numbering. Null strings, Configuration
    /// included, become empty.
    /// </summary>
    public static PlanningRuleDto ToDto(this PlanningRule2 entity)
        => new PlanningRuleDto()
        {
            Id = entity.Id,
            Name = entity.Name ?? string.Empty,
            IdDomain = entity.IdDomain,
            IdPlanningConfiguration = entity.IdPlanningConfiguration,
            Active = entity.Active,
            Configuration = entity.Configuration ?? string.Empty,
            RuleType = (global::Zenrinia.Grpc.Model.Planning.PlanningRuleType)entity.RuleType,
            CompetencesForInclusion = entity.CompetencesForInclusion ?? string.Empty,
            CompetencesForExclusion = entity.CompetencesForExclusion ?? string.Empty,
        };

    /// <summary>
    /// Both sequence mappers are eager and return arrays filled at call time.
    /// </summary>
    public static IEnumerable<PlanningRule2> ToEntities(this IEnumerable<PlanningRuleDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<PlanningRuleDto> ToDtos(this IEnumerable<PlanningRule2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
