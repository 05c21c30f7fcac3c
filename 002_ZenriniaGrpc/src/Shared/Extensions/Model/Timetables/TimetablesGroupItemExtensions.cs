/*
 * Converts timetables group items, which hold a timetables group id and a timetable id, between
 * TimetablesGroupItem2 and its DTO. All three fields are copied unchanged in both directions.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps TimetablesGroupItem2 to and from TimetablesGroupItemDto.
/// </summary>
public static class TimetablesGroupItemExtensions
{
    /// <summary>
    /// Nothing checks the ids; they pass through as given, and a null dto throws
    /// NullReferenceException.
    /// </summary>
    public static TimetablesGroupItem2 ToEntity(this TimetablesGroupItemDto dto)
        => new TimetablesGroupItem2()
        {
            Id = dto.Id,
            IdTimetablesGroup = dto.IdTimetablesGroup,
            IdTimetable = dto.IdTimetable,
        };

    public static TimetablesGroupItemDto ToDto(this TimetablesGroupItem2 entity)
        => new TimetablesGroupItemDto()
        {
            Id = entity.Id,
            IdTimetablesGroup = entity.IdTimetablesGroup,
            IdTimetable = entity.IdTimetable,
        };

    public static IEnumerable<TimetablesGroupItem2> ToEntities(this IEnumerable<TimetablesGroupItemDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// ToArray maps every entity before returning.
    /// </summary>
    public static IEnumerable<TimetablesGroupItemDto> ToDtos(this IEnumerable<TimetablesGroupItem2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
