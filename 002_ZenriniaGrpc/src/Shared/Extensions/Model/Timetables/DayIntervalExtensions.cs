/*
 * Converts day intervals between DayInterval2 and its DTO, either singly or as sequences. It
 * follows the daily total time mapping and adds PriorityForTotalTime, which is copied as it is.
 * The bounds pass through AsDateWithTimeNoUtcNotNull inbound and AsTimestampNoUtc outbound.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps DayInterval2 to and from DayIntervalDto.
/// </summary>
public static class DayIntervalExtensions
{
    public static DayInterval2 ToEntity(this DayIntervalDto dto)
        => new DayInterval2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            IdTimeIntervalCausal = dto.IdTimeIntervalCausal,
            BeginInterval = dto.BeginInterval.AsDateWithTimeNoUtcNotNull(),
            EndInterval = dto.EndInterval.AsDateWithTimeNoUtcNotNull(),
            PriorityForTotalTime = dto.PriorityForTotalTime,
        };

    /// <summary>
    /// Each bound is converted on its own, so a begin later than its end reaches the DTO unchanged.
    /// </summary>
    public static DayIntervalDto ToDto(this DayInterval2 entity)
        => new DayIntervalDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            IdTimeIntervalCausal = entity.IdTimeIntervalCausal,
            BeginInterval = entity.BeginInterval.AsTimestampNoUtc(),
            EndInterval = entity.EndInterval.AsTimestampNoUtc(),
            PriorityForTotalTime = entity.PriorityForTotalTime,
        };

    /// <summary>
    /// Every DTO is mapped before the array returns, in input order.
    /// </summary>
    public static IEnumerable<DayInterval2> ToEntities(this IEnumerable<DayIntervalDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<DayIntervalDto> ToDtos(this IEnumerable<DayInterval2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
