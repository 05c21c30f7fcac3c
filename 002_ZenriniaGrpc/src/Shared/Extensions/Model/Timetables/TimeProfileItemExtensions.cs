/*
 * Converts time profile items between TimeProfileItem2 and its DTO, either singly or as sequences.
 * Each item carries a Number and, for working days, holidays and days before holidays, both a
 * timetable id and a timetables group id. All of them are copied unchanged in both directions, so
 * a round trip returns equal values.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps TimeProfileItem2 to and from TimeProfileItemDto.
/// </summary>
public static class TimeProfileItemExtensions
{
    /// <summary>
    /// Nothing checks a timetable id against its group id; whatever pair the DTO holds reaches the
    /// entity as it is.
    /// </summary>
    public static TimeProfileItem2 ToEntity(this TimeProfileItemDto dto)
        => new TimeProfileItem2()
        {
            Id = dto.Id,
            IdTimeProfile = dto.IdTimeProfile,
            Number = dto.Number,
            IdTimetableWorkingDay = dto.IdTimetableWorkingDay,
            IdTimetablesGroupWorkingDay = dto.IdTimetablesGroupWorkingDay,
            IdTimetableHoliday = dto.IdTimetableHoliday,
            IdTimetablesGroupHoliday = dto.IdTimetablesGroupHoliday,
            IdTimetableBeforeHoliday = dto.IdTimetableBeforeHoliday,
            IdTimetablesGroupBeforeHoliday = dto.IdTimetablesGroupBeforeHoliday,
        };

    public static TimeProfileItemDto ToDto(this TimeProfileItem2 entity)
        => new TimeProfileItemDto()
        {
            Id = entity.Id,
            IdTimeProfile = entity.IdTimeProfile,
            Number = entity.Number,
            IdTimetableWorkingDay = entity.IdTimetableWorkingDay,
            IdTimetablesGroupWorkingDay = entity.IdTimetablesGroupWorkingDay,
            IdTimetableHoliday = entity.IdTimetableHoliday,
            IdTimetablesGroupHoliday = entity.IdTimetablesGroupHoliday,
            IdTimetableBeforeHoliday = entity.IdTimetableBeforeHoliday,
            IdTimetablesGroupBeforeHoliday = entity.IdTimetablesGroupBeforeHoliday,
        };

    public static IEnumerable<TimeProfileItem2> ToEntities(this IEnumerable<TimeProfileItemDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// ToArray maps the whole sequence now; a null sequence throws ArgumentNullException from
    /// Select.
    /// </summary>
    public static IEnumerable<TimeProfileItemDto> ToDtos(this IEnumerable<TimeProfileItem2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
