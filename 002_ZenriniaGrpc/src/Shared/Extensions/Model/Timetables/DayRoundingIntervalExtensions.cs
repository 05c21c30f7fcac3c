/*
 * Converts day rounding intervals between DayRoundingInterval2 and its DTO. Three time fields pass
 * through the AsDateWithTimeNoUtcNotNull and AsTimestampNoUtc helpers. RoundingType is cast by
 * number between two separate enums, ClockingRoundingType2 and ClockingRoundingType.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps DayRoundingInterval2 to and from DayRoundingIntervalDto.
/// </summary>
public static class DayRoundingIntervalExtensions
{
    /// <summary>
    /// The enum cast keeps the integer and checks nothing. If the DTO holds 3, the entity gets
    /// whichever ClockingRoundingType2 member has value 3, or an unnamed value if no member does.
    /// Both enums must keep the same numbering.
    /// </summary>
    public static DayRoundingInterval2 ToEntity(this DayRoundingIntervalDto dto)
        => new DayRoundingInterval2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            BeginInterval = dto.BeginInterval.AsDateWithTimeNoUtcNotNull(),
            EndInterval = dto.EndInterval.AsDateWithTimeNoUtcNotNull(),
            RoundingType = (global::Gallerio.Zenrinia.DomainModel.Timetables.ClockingRoundingType2)dto.RoundingType,
            TimeToBeAssigned = dto.TimeToBeAssigned.AsDateWithTimeNoUtcNotNull(),
            RoundingInterval = dto.RoundingInterval,
            Tolerance = dto.Tolerance,
        };

    public static DayRoundingIntervalDto ToDto(this DayRoundingInterval2 entity)
        => new DayRoundingIntervalDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            BeginInterval = entity.BeginInterval.AsTimestampNoUtc(),
            EndInterval = entity.EndInterval.AsTimestampNoUtc(),
            RoundingType = (global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingType)entity.RoundingType,
            TimeToBeAssigned = entity.TimeToBeAssigned.AsTimestampNoUtc(),
            RoundingInterval = entity.RoundingInterval,
            Tolerance = entity.Tolerance,
        };

    /// <summary>
    /// ToArray materializes the result, so mapping errors surface at the call.
    /// </summary>
    public static IEnumerable<DayRoundingInterval2> ToEntities(this IEnumerable<DayRoundingIntervalDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<DayRoundingIntervalDto> ToDtos(this IEnumerable<DayRoundingInterval2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
