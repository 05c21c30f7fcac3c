/*
 * Converts rotation profiles between the domain entity and the gRPC DTO. Names and ids are copied,
 * and StartDate goes through the date and timestamp helpers. On the way out a null Name becomes an
 * empty string.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps PlanningRotationProfile2 to and from PlanningRotationProfileDto.
/// </summary>
public static class PlanningRotationProfileExtensions
{
    public static PlanningRotationProfile2 ToEntity(this PlanningRotationProfileDto dto)
        => new PlanningRotationProfile2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdCompany = dto.IdCompany,
            Name = dto.Name,
            StartDate = dto.StartDate.AsDateNoUtcNotNull(),
        };

    /// <summary>
    /// Because of the ?? string.Empty, a profile with a null Name comes back from a round trip with
    /// Name as "" rather than null.
    /// </summary>
    public static PlanningRotationProfileDto ToDto(this PlanningRotationProfile2 entity)
        => new PlanningRotationProfileDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdCompany = entity.IdCompany,
            Name = entity.Name ?? string.Empty,
            StartDate = entity.StartDate.AsTimestampNoUtc(),
        };

    /// <summary>
    /// The results are materialized at once, in input order.
    /// </summary>
    public static IEnumerable<PlanningRotationProfile2> ToEntities(this IEnumerable<PlanningRotationProfileDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<PlanningRotationProfileDto> ToDtos(this IEnumerable<PlanningRotationProfile2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
