/*
 * Converts daily total time intervals between DailyTotalTimeInterval2 and its DTO. Ids are copied
 * as they are. The two interval bounds go through AsDateWithTimeNoUtcNotNull inbound and
 * AsTimestampNoUtc outbound, so those helpers must stay inverse for a bound to survive a round
 * trip.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps DailyTotalTimeInterval2 to and from DailyTotalTimeIntervalDto.
/// </summary>
public static class DailyTotalTimeIntervalExtensions
{
    /// <summary>
    /// A null dto throws at the first member read. Each bound is converted on its own, so an end
    /// earlier than its begin passes through unchanged.
    /// </summary>
    public static DailyTotalTimeInterval2 ToEntity(this DailyTotalTimeIntervalDto dto)
        => new DailyTotalTimeInterval2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            IdTimeIntervalCausal = dto.IdTimeIntervalCausal,
            BeginInterval = dto.BeginInterval.AsDateWithTimeNoUtcNotNull(),
            EndInterval = dto.EndInterval.AsDateWithTimeNoUtcNotNull(),
        };

    public static DailyTotalTimeIntervalDto ToDto(this DailyTotalTimeInterval2 entity)
        => new DailyTotalTimeIntervalDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            IdTimeIntervalCausal = entity.IdTimeIntervalCausal,
            BeginInterval = entity.BeginInterval.AsTimestampNoUtc(),
            EndInterval = entity.EndInterval.AsTimestampNoUtc(),
        };

    public static IEnumerable<DailyTotalTimeInterval2> ToEntities(this IEnumerable<DailyTotalTimeIntervalDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Maps in input order and materializes with ToArray; a null sequence makes Select throw
    /// ArgumentNullException.
    /// </summary>
    public static IEnumerable<DailyTotalTimeIntervalDto> ToDtos(this IEnumerable<DailyTotalTimeInterval2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
