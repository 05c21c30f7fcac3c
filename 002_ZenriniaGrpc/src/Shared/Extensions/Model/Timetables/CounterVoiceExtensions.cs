/*
 * Maps counter voices between the domain entity and the gRPC DTO. Each one ties a timetable to a
 * voice to generate over a begin and end time, with flags for including each end of the interval.
 * The counter type and interval type are cast by number between the enums, and the times are
 * converted by helpers.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps CounterVoice2 to and from CounterVoiceDto.
/// </summary>
public static class CounterVoiceExtensions
{
    /// <summary>
    /// BeginTime and EndTime use AsDateWithTimeNoUtc, not the NotNull variant used by the other
    /// time mappings in these classes. The two helpers should not be swapped here without checking
    /// the entity property types. The CounterVoiceType and IntervalType casts keep the numeric
    /// value only.
    /// </summary>
    public static CounterVoice2 ToEntity(this CounterVoiceDto dto)
        => new CounterVoice2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            CounterVoiceType = (global::Gallerio.Zenrinia.DomainModel.Timetables.CounterVoiceType2)dto.CounterVoiceType,
            IdVoiceToGenerate = dto.IdVoiceToGenerate,
            IncludeBeginTimeInterval = dto.IncludeBeginTimeInterval,
            IncludeEndTimeInterval = dto.IncludeEndTimeInterval,
            BeginTime = dto.BeginTime.AsDateWithTimeNoUtc(),
            EndTime = dto.EndTime.AsDateWithTimeNoUtc(),
            IntervalType = (global::Gallerio.Zenrinia.DomainModel.Timetables.CounterVoiceIntervalType2)dto.IntervalType,
        };

    /// <summary>
    /// The IncludeBeginTimeInterval and IncludeEndTimeInterval flags are copied unchanged, so
    /// whether an end is inclusive is carried through as given. The enum casts back require
    /// matching numbers on both sides.
    /// </summary>
    public static CounterVoiceDto ToDto(this CounterVoice2 entity)
        => new CounterVoiceDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            CounterVoiceType = (global::Zenrinia.Grpc.Model.Timetables.CounterVoiceType)entity.CounterVoiceType,
            IdVoiceToGenerate = entity.IdVoiceToGenerate,
            IncludeBeginTimeInterval = entity.IncludeBeginTimeInterval,
            IncludeEndTimeInterval = entity.IncludeEndTimeInterval,
            BeginTime = entity.BeginTime.AsTimestampNoUtc(),
            EndTime = entity.EndTime.AsTimestampNoUtc(),
            IntervalType = (global::Zenrinia.Grpc.Model.Timetables.CounterVoiceIntervalType)entity.IntervalType,
        };

    public static IEnumerable<CounterVoice2> ToEntities(this IEnumerable<CounterVoiceDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<CounterVoiceDto> ToDtos(this IEnumerable<CounterVoice2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
