/*
 * Converts band shift models (an id, a domain, a planning unit and a name) between the gRPC DTO
 * and the domain entity, singly or as eager arrays.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Grpc.Model.PlanningWithBandShifts;

namespace Zenrinia.Grpc.Shared.Extensions.Model.PlanningWithBandShifts;

/// <summary>
/// Maps BandShiftModel2 to and from BandShiftModelDto.
/// </summary>
public static class BandShiftModelExtensions
{
    public static BandShiftModel2 ToEntity(this BandShiftModelDto dto)
        => new BandShiftModel2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            IdPlanningUnit = dto.IdPlanningUnit,
            Name = dto.Name,
        };

    /// <summary>
    /// A null Name becomes an empty string, which ToEntity then copies back unchanged.
    /// </summary>
    public static BandShiftModelDto ToDto(this BandShiftModel2 entity)
        => new BandShiftModelDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdPlanningUnit = entity.IdPlanningUnit,
            Name = entity.Name ?? string.Empty,
        };

    /// <summary>
    /// ToArray maps the whole sequence at call time, so the caller gets a snapshot.
    /// </summary>
    public static IEnumerable<BandShiftModel2> ToEntities(this IEnumerable<BandShiftModelDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<BandShiftModelDto> ToDtos(this IEnumerable<BandShiftModel2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
