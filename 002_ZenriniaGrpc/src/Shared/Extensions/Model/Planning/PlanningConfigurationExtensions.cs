/*
 * Converts planning configurations between the gRPC DTO and the domain entity. A configuration is
 * a set of numeric limits (timeouts, result counts, distance and tolerance) plus ids and a name.
 * Every numeric field is copied unchanged in both directions with no unit conversion, so a
 * TimeoutSeconds of 30 is 30 on both sides.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Model.Planning;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Planning;

/// <summary>
/// Maps PlanningConfiguration2 to and from PlanningConfigurationDto.
/// </summary>
public static class PlanningConfigurationExtensions
{
    /// <summary>
    /// Name is copied as it arrives, whether empty or not. The other fields are plain assignments.
    /// </summary>
    public static PlanningConfiguration2 ToEntity(this PlanningConfigurationDto dto)
        => new PlanningConfiguration2()
        {
            Id = dto.Id,
            Name = dto.Name,
            IdDomain = dto.IdDomain,
            IdCompany = dto.IdCompany,
            TimeoutSeconds = dto.TimeoutSeconds,
            PlanningTaskTimeoutSeconds = dto.PlanningTaskTimeoutSeconds,
            MaxResults = dto.MaxResults,
            PlanningTaskMaxResults = dto.PlanningTaskMaxResults,
            MaxUnitsDistanceForMoveKm = dto.MaxUnitsDistanceForMoveKm,
            ContractTimeToleranceMinutes = dto.ContractTimeToleranceMinutes,
        };

    /// <summary>
    /// Only Name has a null fallback, so a configuration with a null Name reaches the DTO with an
    /// empty one.
    /// </summary>
    public static PlanningConfigurationDto ToDto(this PlanningConfiguration2 entity)
        => new PlanningConfigurationDto()
        {
            Id = entity.Id,
            Name = entity.Name ?? string.Empty,
            IdDomain = entity.IdDomain,
            IdCompany = entity.IdCompany,
            TimeoutSeconds = entity.TimeoutSeconds,
            PlanningTaskTimeoutSeconds = entity.PlanningTaskTimeoutSeconds,
            MaxResults = entity.MaxResults,
            PlanningTaskMaxResults = entity.PlanningTaskMaxResults,
            MaxUnitsDistanceForMoveKm = entity.MaxUnitsDistanceForMoveKm,
            ContractTimeToleranceMinutes = entity.ContractTimeToleranceMinutes,
        };

    /// <summary>
    /// This is eager. The whole input is mapped once into an array when the method is called, and a
    /// null element throws at that point.
    /// </summary>
    public static IEnumerable<PlanningConfiguration2> ToEntities(this IEnumerable<PlanningConfigurationDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<PlanningConfigurationDto> ToDtos(this IEnumerable<PlanningConfiguration2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
