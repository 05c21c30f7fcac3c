/*
 * Converts a timetable's thirteen detail lists between TimetableDataDto and TimetableData by
 * handing each list to the ToEntities or ToDtos extension for its element type, found through the
 * Model.Timetables extensions namespace. ToEntity assigns the mapped sequences straight into the
 * entity properties, while ToDto appends them to the message's existing lists. The thirteen lines
 * in each method must stay in step, because a list left out of one direction is lost on that side.
 */
using Gallerio.Zenrinia.Data.Timetables;
using Zenrinia.Grpc.Model.Timetables;
using Zenrinia.Grpc.Shared.Extensions.Model.Timetables;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Timetables;

/// <summary>
/// Maps the detail data of a timetable (its intervals, voices and pauses) to and from its message,
/// one list at a time through the entity mappers of each part.
/// </summary>
public static class TimetableDataExtensions
{
    /// <summary>
    /// Each message list is passed to its mapper as it is, and whatever sequence that mapper
    /// returns is stored unchanged in the entity property.
    /// </summary>
    public static TimetableData ToEntity(this TimetableDataDto dto)
        => new TimetableData()
        {
            DayIntervals = dto.DayIntervals.ToEntities(),
            ElasticityIntervals = dto.ElasticityIntervals.ToEntities(),
            OvertimeRoundingIntervalBands = dto.OvertimeRoundingIntervalBands.ToEntities(),
            DailyTotalTimeIntervals = dto.DailyTotalTimeIntervals.ToEntities(),
            DayRoundingIntervals = dto.DayRoundingIntervals.ToEntities(),
            OvertimeRoundingIntervals = dto.OvertimeRoundingIntervals.ToEntities(),
            ClockingModels = dto.ClockingModels.ToEntities(),
            ClockingRoundingIntervals = dto.ClockingRoundingIntervals.ToEntities(),
            ExemptsAutomaticVoices = dto.ExemptsAutomaticVoices.ToEntities(),
            AutomaticVoices = dto.AutomaticVoices.ToEntities(),
            AbsenceAutoCompensationVoices = dto.AbsenceAutoCompensationVoices.ToEntities(),
            TimePauses = dto.TimePauses.ToEntities(),
            CounterVoices = dto.CounterVoices.ToEntities()
        };

    public static TimetableDataDto ToDto(this TimetableData entity)
    {
        // The message's list properties are filled in place instead of assigned, which is why this
        // method has a statement body rather than an object initializer.
        var dto = new TimetableDataDto();
        // AddRange enumerates each mapped sequence once, so the message holds its own filled lists
        // by the time ToDto returns.
        dto.DayIntervals.AddRange(entity.DayIntervals.ToDtos());
        dto.ElasticityIntervals.AddRange(entity.ElasticityIntervals.ToDtos());
        dto.OvertimeRoundingIntervalBands.AddRange(entity.OvertimeRoundingIntervalBands.ToDtos());
        dto.DailyTotalTimeIntervals.AddRange(entity.DailyTotalTimeIntervals.ToDtos());
        dto.DayRoundingIntervals.AddRange(entity.DayRoundingIntervals.ToDtos());
        dto.OvertimeRoundingIntervals.AddRange(entity.OvertimeRoundingIntervals.ToDtos());
        dto.ClockingModels.AddRange(entity.ClockingModels.ToDtos());
        dto.ClockingRoundingIntervals.AddRange(entity.ClockingRoundingIntervals.ToDtos());
        dto.ExemptsAutomaticVoices.AddRange(entity.ExemptsAutomaticVoices.ToDtos());
        dto.AutomaticVoices.AddRange(entity.AutomaticVoices.ToDtos());
        dto.AbsenceAutoCompensationVoices.AddRange(entity.AbsenceAutoCompensationVoices.ToDtos());
        dto.TimePauses.AddRange(entity.TimePauses.ToDtos());
        dto.CounterVoices.AddRange(entity.CounterVoices.ToDtos());
        return dto;
    }
}
