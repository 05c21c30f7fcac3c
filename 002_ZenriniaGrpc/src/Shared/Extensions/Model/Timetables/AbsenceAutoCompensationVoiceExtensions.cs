/*
 * Maps absence auto-compensation entries between the domain entity and the gRPC DTO. Each entry
 * links a timetable to a voice to generate, with a maximum time and a priority. Every field is
 * copied without change in both directions.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps AbsenceAutoCompensationVoice2 to and from AbsenceAutoCompensationVoiceDto.
/// </summary>
public static class AbsenceAutoCompensationVoiceExtensions
{
    /// <summary>
    /// MaxTime is copied as a plain number with no unit conversion, so both sides must read it in
    /// the same unit. Priority is not range-checked.
    /// </summary>
    public static AbsenceAutoCompensationVoice2 ToEntity(this AbsenceAutoCompensationVoiceDto dto)
        => new AbsenceAutoCompensationVoice2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            MaxTime = dto.MaxTime,
            Priority = dto.Priority,
            IdVoiceToGenerate = dto.IdVoiceToGenerate,
        };

    public static AbsenceAutoCompensationVoiceDto ToDto(this AbsenceAutoCompensationVoice2 entity)
        => new AbsenceAutoCompensationVoiceDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            MaxTime = entity.MaxTime,
            Priority = entity.Priority,
            IdVoiceToGenerate = entity.IdVoiceToGenerate,
        };

    /// <summary>
    /// The mapping runs at once into an array, keeping the order of the input.
    /// </summary>
    public static IEnumerable<AbsenceAutoCompensationVoice2> ToEntities(this IEnumerable<AbsenceAutoCompensationVoiceDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<AbsenceAutoCompensationVoiceDto> ToDtos(this IEnumerable<AbsenceAutoCompensationVoice2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
