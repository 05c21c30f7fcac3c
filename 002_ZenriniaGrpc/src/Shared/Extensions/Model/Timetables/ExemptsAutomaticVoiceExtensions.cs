/*
 * Converts exempt automatic voices between ExemptsAutomaticVoice2 and its DTO. All five fields,
 * including QuantityTime and IdVoiceToGenerate, are copied without conversion, so mapping out and
 * back returns the same values.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps ExemptsAutomaticVoice2 to and from ExemptsAutomaticVoiceDto.
/// </summary>
public static class ExemptsAutomaticVoiceExtensions
{
    /// <summary>
    /// A null dto throws NullReferenceException at the first member read.
    /// </summary>
    public static ExemptsAutomaticVoice2 ToEntity(this ExemptsAutomaticVoiceDto dto)
        => new ExemptsAutomaticVoice2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            QuantityTime = dto.QuantityTime,
            IdVoiceToGenerate = dto.IdVoiceToGenerate,
            GenerateOnJustifiedDays = dto.GenerateOnJustifiedDays,
        };

    public static ExemptsAutomaticVoiceDto ToDto(this ExemptsAutomaticVoice2 entity)
        => new ExemptsAutomaticVoiceDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            QuantityTime = entity.QuantityTime,
            IdVoiceToGenerate = entity.IdVoiceToGenerate,
            GenerateOnJustifiedDays = entity.GenerateOnJustifiedDays,
        };

    public static IEnumerable<ExemptsAutomaticVoice2> ToEntities(this IEnumerable<ExemptsAutomaticVoiceDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// ToArray maps the whole sequence before returning; a null sequence throws
    /// ArgumentNullException from Select.
    /// </summary>
    public static IEnumerable<ExemptsAutomaticVoiceDto> ToDtos(this IEnumerable<ExemptsAutomaticVoice2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
