/*
 * Converts band shift demand rule items between the gRPC DTO and the domain entity. Each item ties
 * a demand rule to a shift band, with a quantity and start and end flexibility given as minutes
 * plus a sign.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps BandShiftDemandRuleItem2 to and from BandShiftDemandRuleItemDto.
/// </summary>
public static class BandShiftDemandRuleItemExtensions
{
    /// <summary>
    /// Both flexibility signs are cast by number from the gRPC RuleFlexibilitySign to the domain
    /// one, with no check that the value is a defined member. The minute counts are copied
    /// unchanged, so a FlexibilityStartMinutes of 15 stays 15.
    /// </summary>
    public static BandShiftDemandRuleItem2 ToEntity(this BandShiftDemandRuleItemDto dto)
        => new BandShiftDemandRuleItem2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdBandShiftDemandRule = dto.IdBandShiftDemandRule,
            IdShiftBand = dto.IdShiftBand,
            Quantity = dto.Quantity,
            FlexibilityStartMinutes = dto.FlexibilityStartMinutes,
            FlexibilityEndMinutes = dto.FlexibilityEndMinutes,
            FlexibilityStartSign = (global::Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.RuleFlexibilitySign)dto.FlexibilityStartSign,
            FlexibilityEndSign = (global::Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts.RuleFlexibilitySign)dto.FlexibilityEndSign,
        };

    /// <summary>
    /// The reverse casts rely on the two RuleFlexibilitySign enums keeping the same numbering.
    /// Quantity and the minute fields are copied as they are.
    /// </summary>
    public static BandShiftDemandRuleItemDto ToDto(this BandShiftDemandRuleItem2 entity)
        => new BandShiftDemandRuleItemDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdBandShiftDemandRule = entity.IdBandShiftDemandRule,
            IdShiftBand = entity.IdShiftBand,
            Quantity = entity.Quantity,
            FlexibilityStartMinutes = entity.FlexibilityStartMinutes,
            FlexibilityEndMinutes = entity.FlexibilityEndMinutes,
            FlexibilityStartSign = (global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign)entity.FlexibilityStartSign,
            FlexibilityEndSign = (global::Zenrinia.Grpc.Model.PlanningWithBandShifts.RuleFlexibilitySign)entity.FlexibilityEndSign,
        };

    /// <summary>
    /// Both sequence mappers are eager, so a null element throws when the method is called.
    /// </summary>
    public static IEnumerable<BandShiftDemandRuleItem2> ToEntities(this IEnumerable<BandShiftDemandRuleItemDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<BandShiftDemandRuleItemDto> ToDtos(this IEnumerable<BandShiftDemandRuleItem2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
