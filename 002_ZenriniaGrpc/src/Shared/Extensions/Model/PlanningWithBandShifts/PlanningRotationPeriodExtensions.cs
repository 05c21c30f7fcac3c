/*
 * Maps rotation periods between the domain entity and the gRPC DTO. Each period carries a priority
 * and a length in months, weeks and days under a rotation profile. All fields are copied straight
 * across in both directions, and the collection helpers apply the single-item methods eagerly.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps PlanningRotationPeriod2 to and from PlanningRotationPeriodDto.
/// </summary>
public static class PlanningRotationPeriodExtensions
{
    /// <summary>
    /// The length parts are not normalized or combined. For example, Months 1, Weeks 0 and Days 14
    /// stay three separate values rather than becoming a day total. Priority is passed on without
    /// any ordering or range check.
    /// </summary>
    public static PlanningRotationPeriod2 ToEntity(this PlanningRotationPeriodDto dto)
        => new PlanningRotationPeriod2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdPlanningRotationProfile = dto.IdPlanningRotationProfile,
            Priority = dto.Priority,
            Months = dto.Months,
            Weeks = dto.Weeks,
            Days = dto.Days,
        };

    public static PlanningRotationPeriodDto ToDto(this PlanningRotationPeriod2 entity)
        => new PlanningRotationPeriodDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdPlanningRotationProfile = entity.IdPlanningRotationProfile,
            Priority = entity.Priority,
            Months = entity.Months,
            Weeks = entity.Weeks,
            Days = entity.Days,
        };

    public static IEnumerable<PlanningRotationPeriod2> ToEntities(this IEnumerable<PlanningRotationPeriodDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<PlanningRotationPeriodDto> ToDtos(this IEnumerable<PlanningRotationPeriod2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
