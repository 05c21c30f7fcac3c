/*
 * Converts overtime rounding interval bands between OvertimeRoundingIntervalBand2 and its DTO,
 * either singly or as sequences. BeginTime, EndTime, BeginInterval, EndInterval and
 * TimeToBeAssigned all pass through AsDateWithTimeNoUtcNotNull inbound and AsTimestampNoUtc
 * outbound. RoundingType is cast by number between ClockingRoundingType2 and ClockingRoundingType,
 * the same enum pair that the day and overtime rounding interval mappings use.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps OvertimeRoundingIntervalBand2 to and from OvertimeRoundingIntervalBandDto.
/// </summary>
public static class OvertimeRoundingIntervalBandExtensions
{
    /// <summary>
    /// Ids, RoundingInterval and Tolerance are copied as they are. The enum cast keeps the integer,
    /// so value 2 in the DTO becomes the ClockingRoundingType2 member numbered 2, whatever its
    /// name.
    /// </summary>
    public static OvertimeRoundingIntervalBand2 ToEntity(this OvertimeRoundingIntervalBandDto dto)
        => new OvertimeRoundingIntervalBand2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            BeginTime = dto.BeginTime.AsDateWithTimeNoUtcNotNull(),
            EndTime = dto.EndTime.AsDateWithTimeNoUtcNotNull(),
            BeginInterval = dto.BeginInterval.AsDateWithTimeNoUtcNotNull(),
            EndInterval = dto.EndInterval.AsDateWithTimeNoUtcNotNull(),
            RoundingType = (global::Gallerio.Zenrinia.DomainModel.Timetables.ClockingRoundingType2)dto.RoundingType,
            TimeToBeAssigned = dto.TimeToBeAssigned.AsDateWithTimeNoUtcNotNull(),
            RoundingInterval = dto.RoundingInterval,
            Tolerance = dto.Tolerance,
        };

    public static OvertimeRoundingIntervalBandDto ToDto(this OvertimeRoundingIntervalBand2 entity)
        => new OvertimeRoundingIntervalBandDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            BeginTime = entity.BeginTime.AsTimestampNoUtc(),
            EndTime = entity.EndTime.AsTimestampNoUtc(),
            BeginInterval = entity.BeginInterval.AsTimestampNoUtc(),
            EndInterval = entity.EndInterval.AsTimestampNoUtc(),
            RoundingType = (global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingType)entity.RoundingType,
            TimeToBeAssigned = entity.TimeToBeAssigned.AsTimestampNoUtc(),
            RoundingInterval = entity.RoundingInterval,
            Tolerance = entity.Tolerance,
        };

    /// <summary>
    /// ToArray runs all mappings now, so the caller gets a fixed array in input order.
    /// </summary>
    public static IEnumerable<OvertimeRoundingIntervalBand2> ToEntities(this IEnumerable<OvertimeRoundingIntervalBandDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<OvertimeRoundingIntervalBandDto> ToDtos(this IEnumerable<OvertimeRoundingIntervalBand2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
