/*
 * Converts timetable pauses between TimePause2 and its DTO, either singly or as sequences.
 * BeginTime and EndTime pass through the paired time helpers. OverflowManagementType and PauseType
 * are cast by number between separate enums, and the remaining ids, limits and thresholds are
 * copied as they are.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps TimePause2 to and from TimePauseDto.
/// </summary>
public static class TimePauseExtensions
{
    /// <summary>
    /// Description is copied as received, while ToDto replaces null with an empty string, so a
    /// pause whose Description was null comes back empty after a round trip.
    /// </summary>
    public static TimePause2 ToEntity(this TimePauseDto dto)
        => new TimePause2()
        {
            Id = dto.Id,
            Description = dto.Description,
            Day = dto.Day,
            IdTimetable = dto.IdTimetable,
            IdVoiceToGenerate = dto.IdVoiceToGenerate,
            IdOverflowVoice = dto.IdOverflowVoice,
            MaxTime = dto.MaxTime,
            MinTime = dto.MinTime,
            OverflowManagementType = (global::Gallerio.Zenrinia.DomainModel.Timetables.PauseOverflowManagementType2)dto.OverflowManagementType,
            PresenceThreshold = dto.PresenceThreshold,
            BeginTime = dto.BeginTime.AsDateWithTimeNoUtcNotNull(),
            EndTime = dto.EndTime.AsDateWithTimeNoUtcNotNull(),
            PauseType = (global::Gallerio.Zenrinia.DomainModel.Timetables.TimePauseType2)dto.PauseType,
            Tolerance = dto.Tolerance,
        };

    /// <summary>
    /// Both enum casts keep the integer unchanged: a PauseType numbered 1 becomes the TimePauseType
    /// member numbered 1, so each pair of enums must share its numbering.
    /// </summary>
    public static TimePauseDto ToDto(this TimePause2 entity)
        => new TimePauseDto()
        {
            Id = entity.Id,
            Description = entity.Description ?? string.Empty,
            Day = entity.Day,
            IdTimetable = entity.IdTimetable,
            IdVoiceToGenerate = entity.IdVoiceToGenerate,
            IdOverflowVoice = entity.IdOverflowVoice,
            MaxTime = entity.MaxTime,
            MinTime = entity.MinTime,
            OverflowManagementType = (global::Zenrinia.Grpc.Model.Timetables.PauseOverflowManagementType)entity.OverflowManagementType,
            PresenceThreshold = entity.PresenceThreshold,
            BeginTime = entity.BeginTime.AsTimestampNoUtc(),
            EndTime = entity.EndTime.AsTimestampNoUtc(),
            PauseType = (global::Zenrinia.Grpc.Model.Timetables.TimePauseType)entity.PauseType,
            Tolerance = entity.Tolerance,
        };

    public static IEnumerable<TimePause2> ToEntities(this IEnumerable<TimePauseDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// ToArray maps every pause before returning; an empty input gives an empty array.
    /// </summary>
    public static IEnumerable<TimePauseDto> ToDtos(this IEnumerable<TimePause2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
