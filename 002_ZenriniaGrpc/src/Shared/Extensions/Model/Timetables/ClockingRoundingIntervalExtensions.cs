/*
 * Maps clocking rounding intervals between the domain entity and the gRPC DTO. Each one gives a
 * time window, a rounding type, a time to assign, a rounding step, a tolerance and a clocking
 * direction. Three time fields go through the date-with-time and timestamp helpers, and two enums
 * are cast by number each way.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps ClockingRoundingInterval2 to and from ClockingRoundingIntervalDto.
/// </summary>
public static class ClockingRoundingIntervalExtensions
{
    /// <summary>
    /// TimeToBeAssigned is converted with the same helper as the window bounds. RoundingInterval
    /// and Tolerance are copied as raw numbers with no unit change. The RoundingType and
    /// ClockingDirection casts keep the underlying value, so a RoundingType of 2 stays 2 in
    /// ClockingRoundingType2.
    /// </summary>
    public static ClockingRoundingInterval2 ToEntity(this ClockingRoundingIntervalDto dto)
        => new ClockingRoundingInterval2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            BeginInterval = dto.BeginInterval.AsDateWithTimeNoUtcNotNull(),
            EndInterval = dto.EndInterval.AsDateWithTimeNoUtcNotNull(),
            RoundingType = (global::Gallerio.Zenrinia.DomainModel.Timetables.ClockingRoundingType2)dto.RoundingType,
            TimeToBeAssigned = dto.TimeToBeAssigned.AsDateWithTimeNoUtcNotNull(),
            RoundingInterval = dto.RoundingInterval,
            Tolerance = dto.Tolerance,
            ClockingDirection = (global::Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2)dto.ClockingDirection,
        };

    /// <summary>
    /// All three times leave through AsTimestampNoUtc. Both enum casts rely on the gRPC and domain
    /// enums sharing numeric values.
    /// </summary>
    public static ClockingRoundingIntervalDto ToDto(this ClockingRoundingInterval2 entity)
        => new ClockingRoundingIntervalDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            BeginInterval = entity.BeginInterval.AsTimestampNoUtc(),
            EndInterval = entity.EndInterval.AsTimestampNoUtc(),
            RoundingType = (global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingType)entity.RoundingType,
            TimeToBeAssigned = entity.TimeToBeAssigned.AsTimestampNoUtc(),
            RoundingInterval = entity.RoundingInterval,
            Tolerance = entity.Tolerance,
            ClockingDirection = (global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType)entity.ClockingDirection,
        };

    /// <summary>
    /// The conversion is eager: the whole sequence is mapped into an array before returning, in
    /// input order.
    /// </summary>
    public static IEnumerable<ClockingRoundingInterval2> ToEntities(this IEnumerable<ClockingRoundingIntervalDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<ClockingRoundingIntervalDto> ToDtos(this IEnumerable<ClockingRoundingInterval2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
