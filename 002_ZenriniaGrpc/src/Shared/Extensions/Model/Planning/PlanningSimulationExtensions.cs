/*
 * Converts planning simulations, a named date range with domain and company ids, between the gRPC
 * DTO and the domain entity.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Grpc.Model.Planning;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Planning;

/// <summary>
/// Maps PlanningSimulation2 to and from PlanningSimulationDto.
/// </summary>
public static class PlanningSimulationExtensions
{
    /// <summary>
    /// FromDate and ToDate both go through AsDateNoUtcNotNull, which pairs with AsTimestampNoUtc in
    /// ToDto.
    /// </summary>
    public static PlanningSimulation2 ToEntity(this PlanningSimulationDto dto)
        => new PlanningSimulation2()
        {
            Id = dto.Id,
            Name = dto.Name,
            IdDomain = dto.IdDomain,
            IdCompany = dto.IdCompany,
            FromDate = dto.FromDate.AsDateNoUtcNotNull(),
            ToDate = dto.ToDate.AsDateNoUtcNotNull(),
        };

    /// <summary>
    /// A null Name becomes an empty string on the way out. Both dates use the NoUtc timestamp
    /// helper.
    /// </summary>
    public static PlanningSimulationDto ToDto(this PlanningSimulation2 entity)
        => new PlanningSimulationDto()
        {
            Id = entity.Id,
            Name = entity.Name ?? string.Empty,
            IdDomain = entity.IdDomain,
            IdCompany = entity.IdCompany,
            FromDate = entity.FromDate.AsTimestampNoUtc(),
            ToDate = entity.ToDate.AsTimestampNoUtc(),
        };

    /// <summary>
    /// This is eager. The input is mapped into an array once, when the method is called.
    /// </summary>
    public static IEnumerable<PlanningSimulation2> ToEntities(this IEnumerable<PlanningSimulationDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<PlanningSimulationDto> ToDtos(this IEnumerable<PlanningSimulation2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
