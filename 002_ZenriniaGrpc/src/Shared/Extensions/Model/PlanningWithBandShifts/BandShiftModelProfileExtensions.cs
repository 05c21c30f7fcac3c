/*
 * Converts band shift model profiles (a named profile for a planning unit with a start date)
 * between the gRPC DTO and the domain entity.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps BandShiftModelProfile2 to and from BandShiftModelProfileDto.
/// </summary>
public static class BandShiftModelProfileExtensions
{
    /// <summary>
    /// StartDate goes through AsDateNoUtcNotNull, which pairs with AsTimestampNoUtc in ToDto. Name
    /// is copied as it is.
    /// </summary>
    public static BandShiftModelProfile2 ToEntity(this BandShiftModelProfileDto dto)
        => new BandShiftModelProfile2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdPlanningUnit = dto.IdPlanningUnit,
            StartDate = dto.StartDate.AsDateNoUtcNotNull(),
            Name = dto.Name,
        };

    /// <summary>
    /// A null Name becomes an empty string on the way out.
    /// </summary>
    public static BandShiftModelProfileDto ToDto(this BandShiftModelProfile2 entity)
        => new BandShiftModelProfileDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdPlanningUnit = entity.IdPlanningUnit,
            StartDate = entity.StartDate.AsTimestampNoUtc(),
            Name = entity.Name ?? string.Empty,
        };

    /// <summary>
    /// Both sequence mappers are eager, so each element is mapped once, at call time.
    /// </summary>
    public static IEnumerable<BandShiftModelProfile2> ToEntities(this IEnumerable<BandShiftModelProfileDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<BandShiftModelProfileDto> ToDtos(this IEnumerable<BandShiftModelProfile2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
