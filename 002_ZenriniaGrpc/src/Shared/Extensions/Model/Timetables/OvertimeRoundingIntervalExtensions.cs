/*
 * Converts overtime rounding intervals between OvertimeRoundingInterval2 and its DTO, either
 * singly or as sequences. The three time fields use the paired time helpers, and RoundingType is
 * cast by number between ClockingRoundingType2 and ClockingRoundingType. RoundBySingleInterval,
 * RoundingInterval and Tolerance are copied unchanged.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps OvertimeRoundingInterval2 to and from OvertimeRoundingIntervalDto.
/// </summary>
public static class OvertimeRoundingIntervalExtensions
{
    public static OvertimeRoundingInterval2 ToEntity(this OvertimeRoundingIntervalDto dto)
        => new OvertimeRoundingInterval2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            BeginInterval = dto.BeginInterval.AsDateWithTimeNoUtcNotNull(),
            EndInterval = dto.EndInterval.AsDateWithTimeNoUtcNotNull(),
            RoundingType = (global::Gallerio.Zenrinia.DomainModel.Timetables.ClockingRoundingType2)dto.RoundingType,
            TimeToBeAssigned = dto.TimeToBeAssigned.AsDateWithTimeNoUtcNotNull(),
            RoundingInterval = dto.RoundingInterval,
            RoundBySingleInterval = dto.RoundBySingleInterval,
            Tolerance = dto.Tolerance,
        };

    /// <summary>
    /// This field list must match ToEntity, because a field added in one direction only is lost on
    /// a round trip. The enum cast never validates, so an unknown rounding type reaches the DTO as
    /// a bare number.
    /// </summary>
    public static OvertimeRoundingIntervalDto ToDto(this OvertimeRoundingInterval2 entity)
        => new OvertimeRoundingIntervalDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            BeginInterval = entity.BeginInterval.AsTimestampNoUtc(),
            EndInterval = entity.EndInterval.AsTimestampNoUtc(),
            RoundingType = (global::Zenrinia.Grpc.Model.Timetables.ClockingRoundingType)entity.RoundingType,
            TimeToBeAssigned = entity.TimeToBeAssigned.AsTimestampNoUtc(),
            RoundingInterval = entity.RoundingInterval,
            RoundBySingleInterval = entity.RoundBySingleInterval,
            Tolerance = entity.Tolerance,
        };

    /// <summary>
    /// Maps eagerly in input order; a null sequence throws ArgumentNullException.
    /// </summary>
    public static IEnumerable<OvertimeRoundingInterval2> ToEntities(this IEnumerable<OvertimeRoundingIntervalDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<OvertimeRoundingIntervalDto> ToDtos(this IEnumerable<OvertimeRoundingInterval2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
