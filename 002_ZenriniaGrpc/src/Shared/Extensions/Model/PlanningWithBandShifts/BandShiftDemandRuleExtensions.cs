/*
 * Converts band shift demand rules between the gRPC DTO and the domain entity. A rule's type,
 * start date, optional-looking end date and priority are copied across, with enum casts and date
 * helpers where the types differ.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps BandShiftDemandRule2 to and from BandShiftDemandRuleDto.
/// </summary>
public static class BandShiftDemandRuleExtensions
{
    /// <summary>
    /// FromDate goes through AsDateNoUtcNotNull, but UntilDate goes through AsDateNoUtc, the helper
    /// without NotNull. RuleType is cast by number from the gRPC BandShiftDemandRuleType to the
    /// domain enum, without validation.
    /// </summary>
    public static BandShiftDemandRule2 ToEntity(this BandShiftDemandRuleDto dto)
        => new BandShiftDemandRule2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdPlanningUnit = dto.IdPlanningUnit,
            RuleType = (global::Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.BandShiftDemandRuleType)dto.RuleType,
            FromDate = dto.FromDate.AsDateNoUtcNotNull(),
            UntilDate = dto.UntilDate.AsDateNoUtc(),
            Priority = dto.Priority,
        };

    /// <summary>
    /// Both dates go out through AsTimestampNoUtc. The RuleType cast back also relies on both enums
    /// sharing the same numbers.
    /// </summary>
    public static BandShiftDemandRuleDto ToDto(this BandShiftDemandRule2 entity)
        => new BandShiftDemandRuleDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdPlanningUnit = entity.IdPlanningUnit,
            RuleType = (global::Zenrinia.Grpc.Model.PlanningWithBandShifts.BandShiftDemandRuleType)entity.RuleType,
            FromDate = entity.FromDate.AsTimestampNoUtc(),
            UntilDate = entity.UntilDate.AsTimestampNoUtc(),
            Priority = entity.Priority,
        };

    /// <summary>
    /// This is eager. The input is mapped into an array once.
    /// </summary>
    public static IEnumerable<BandShiftDemandRule2> ToEntities(this IEnumerable<BandShiftDemandRuleDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<BandShiftDemandRuleDto> ToDtos(this IEnumerable<BandShiftDemandRule2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
