/*
 * Maps clocking models between the domain entity and the gRPC DTO. Each model sets an expected
 * clocking time for a day of a timetable, with an acceptance interval around it. The three times
 * go through the date-with-time and timestamp helpers, and two enums are cast by number, one of
 * them from the attendance namespace.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps ClockingModel2 to and from ClockingModelDto.
/// </summary>
public static class ClockingModelExtensions
{
    /// <summary>
    /// The clocking time and both interval bounds are converted independently. Nothing here checks
    /// that ClockingTime falls between BeginAcceptanceInterval and EndAcceptanceInterval.
    /// ComputationType and ClockingDirection keep only their numbers: a direction of 1 becomes
    /// ClockingDirectionType2 value 1.
    /// </summary>
    public static ClockingModel2 ToEntity(this ClockingModelDto dto)
        => new ClockingModel2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            Day = dto.Day,
            ClockingTime = dto.ClockingTime.AsDateWithTimeNoUtcNotNull(),
            BeginAcceptanceInterval = dto.BeginAcceptanceInterval.AsDateWithTimeNoUtcNotNull(),
            EndAcceptanceInterval = dto.EndAcceptanceInterval.AsDateWithTimeNoUtcNotNull(),
            ComputationType = (global::Gallerio.Zenrinia.DomainModel.Timetables.ClockingModelComputationType2)dto.ComputationType,
            ClockingDirection = (global::Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2)dto.ClockingDirection,
        };

    /// <summary>
    /// The cast goes back into the gRPC attendance enum, so ClockingDirectionType here and
    /// ClockingDirectionType2 must stay numbered alike. Day is copied as a plain number.
    /// </summary>
    public static ClockingModelDto ToDto(this ClockingModel2 entity)
        => new ClockingModelDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            Day = entity.Day,
            ClockingTime = entity.ClockingTime.AsTimestampNoUtc(),
            BeginAcceptanceInterval = entity.BeginAcceptanceInterval.AsTimestampNoUtc(),
            EndAcceptanceInterval = entity.EndAcceptanceInterval.AsTimestampNoUtc(),
            ComputationType = (global::Zenrinia.Grpc.Model.Timetables.ClockingModelComputationType)entity.ComputationType,
            ClockingDirection = (global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType)entity.ClockingDirection,
        };

    public static IEnumerable<ClockingModel2> ToEntities(this IEnumerable<ClockingModelDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<ClockingModelDto> ToDtos(this IEnumerable<ClockingModel2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
