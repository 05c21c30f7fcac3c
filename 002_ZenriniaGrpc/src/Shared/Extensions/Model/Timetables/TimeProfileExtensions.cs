/*
 * Converts time profiles between TimeProfile2 and its DTO, either singly or as sequences. The
 * three night window times pass through AsDateWithTimeNoUtcNotNull inbound and AsTimestampNoUtc
 * outbound. ProfileType and NightTimeDetectionMode cross between enum pairs by numeric cast, and
 * the ids and TurnDays are copied unchanged.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps TimeProfile2 to and from TimeProfileDto.
/// </summary>
public static class TimeProfileExtensions
{
    /// <summary>
    /// Name and ExternalReference are taken as received; a null dto throws NullReferenceException
    /// at the first member read.
    /// </summary>
    public static TimeProfile2 ToEntity(this TimeProfileDto dto)
        => new TimeProfile2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            IdCustomComputationProfile = dto.IdCustomComputationProfile,
            Name = dto.Name,
            ProfileType = (global::Gallerio.Zenrinia.DomainModel.Timetables.TimeProfileType2)dto.ProfileType,
            TurnDays = dto.TurnDays,
            NightTimeDetectionMode = (global::Gallerio.Zenrinia.DomainModel.Timetables.NightTimeDetectionMode2)dto.NightTimeDetectionMode,
            NightEnterFromTime = dto.NightEnterFromTime.AsDateWithTimeNoUtcNotNull(),
            NightEnterWithinTime = dto.NightEnterWithinTime.AsDateWithTimeNoUtcNotNull(),
            NightExitWithinTime = dto.NightExitWithinTime.AsDateWithTimeNoUtcNotNull(),
            IdWorkedHolidayTimetable = dto.IdWorkedHolidayTimetable,
            ExternalReference = dto.ExternalReference,
        };

    /// <summary>
    /// A null Name or ExternalReference becomes an empty string, so the DTO never carries null for
    /// them and a round trip turns null into empty. The enum casts keep the underlying number, so
    /// each pair of enums must keep matching values.
    /// </summary>
    public static TimeProfileDto ToDto(this TimeProfile2 entity)
        => new TimeProfileDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            IdCustomComputationProfile = entity.IdCustomComputationProfile,
            Name = entity.Name ?? string.Empty,
            ProfileType = (global::Zenrinia.Grpc.Model.Timetables.TimeProfileType)entity.ProfileType,
            TurnDays = entity.TurnDays,
            NightTimeDetectionMode = (global::Zenrinia.Grpc.Model.Timetables.NightTimeDetectionMode)entity.NightTimeDetectionMode,
            NightEnterFromTime = entity.NightEnterFromTime.AsTimestampNoUtc(),
            NightEnterWithinTime = entity.NightEnterWithinTime.AsTimestampNoUtc(),
            NightExitWithinTime = entity.NightExitWithinTime.AsTimestampNoUtc(),
            IdWorkedHolidayTimetable = entity.IdWorkedHolidayTimetable,
            ExternalReference = entity.ExternalReference ?? string.Empty,
        };

    /// <summary>
    /// Every DTO is mapped before the array returns, in input order.
    /// </summary>
    public static IEnumerable<TimeProfile2> ToEntities(this IEnumerable<TimeProfileDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<TimeProfileDto> ToDtos(this IEnumerable<TimeProfile2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
