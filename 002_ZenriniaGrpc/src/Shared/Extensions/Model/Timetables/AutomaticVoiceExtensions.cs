/*
 * Maps automatic voices between the domain entity and the gRPC DTO. Each one links a timetable to
 * a voice to generate over a begin and end time with a quantity. The times go through the
 * date-with-time helper inbound and the timestamp helper outbound.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Grpc.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

/// <summary>
/// Maps AutomaticVoice2 to and from AutomaticVoiceDto.
/// </summary>
public static class AutomaticVoiceExtensions
{
    /// <summary>
    /// BeginTime and EndTime are converted independently, and QuantityTime is copied as a number.
    /// Nothing here checks that the quantity fits within the begin-to-end span.
    /// </summary>
    public static AutomaticVoice2 ToEntity(this AutomaticVoiceDto dto)
        => new AutomaticVoice2()
        {
            Id = dto.Id,
            IdTimetable = dto.IdTimetable,
            BeginTime = dto.BeginTime.AsDateWithTimeNoUtcNotNull(),
            EndTime = dto.EndTime.AsDateWithTimeNoUtcNotNull(),
            QuantityTime = dto.QuantityTime,
            IdVoiceToGenerate = dto.IdVoiceToGenerate,
        };

    /// <summary>
    /// The timestamp helper here must stay the inverse of the inbound helper for the times to
    /// survive a round trip.
    /// </summary>
    public static AutomaticVoiceDto ToDto(this AutomaticVoice2 entity)
        => new AutomaticVoiceDto()
        {
            Id = entity.Id,
            IdTimetable = entity.IdTimetable,
            BeginTime = entity.BeginTime.AsTimestampNoUtc(),
            EndTime = entity.EndTime.AsTimestampNoUtc(),
            QuantityTime = entity.QuantityTime,
            IdVoiceToGenerate = entity.IdVoiceToGenerate,
        };

    public static IEnumerable<AutomaticVoice2> ToEntities(this IEnumerable<AutomaticVoiceDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<AutomaticVoiceDto> ToDtos(this IEnumerable<AutomaticVoice2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
