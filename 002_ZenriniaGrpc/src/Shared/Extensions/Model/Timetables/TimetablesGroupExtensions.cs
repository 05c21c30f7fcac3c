/*
 * Converts timetables groups between TimetablesGroup2 and its DTO, either singly or as sequences.
 * All fields are copied directly, including TimeForMissingClockings and the
 * UseClockingsNumberToSelectTimetable flag; only the string fields are handled differently by
 * direction.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps TimetablesGroup2 to and from TimetablesGroupDto.
/// </summary>
public static class TimetablesGroupExtensions
{
    public static TimetablesGroup2 ToEntity(this TimetablesGroupDto dto)
        => new TimetablesGroup2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            IdCustomComputationProfile = dto.IdCustomComputationProfile,
            Name = dto.Name,
            TimeForMissingClockings = dto.TimeForMissingClockings,
            UseClockingsNumberToSelectTimetable = dto.UseClockingsNumberToSelectTimetable,
            ExternalReference = dto.ExternalReference,
        };

    /// <summary>
    /// A null Name or ExternalReference becomes an empty string here, but ToEntity copies it back
    /// as it is, so null does not survive a round trip.
    /// </summary>
    public static TimetablesGroupDto ToDto(this TimetablesGroup2 entity)
        => new TimetablesGroupDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            IdCustomComputationProfile = entity.IdCustomComputationProfile,
            Name = entity.Name ?? string.Empty,
            TimeForMissingClockings = entity.TimeForMissingClockings,
            UseClockingsNumberToSelectTimetable = entity.UseClockingsNumberToSelectTimetable,
            ExternalReference = entity.ExternalReference ?? string.Empty,
        };

    public static IEnumerable<TimetablesGroup2> ToEntities(this IEnumerable<TimetablesGroupDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Maps eagerly in input order; an empty input returns an empty array.
    /// </summary>
    public static IEnumerable<TimetablesGroupDto> ToDtos(this IEnumerable<TimetablesGroup2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
