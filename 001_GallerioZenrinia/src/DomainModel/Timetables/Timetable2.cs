/*
 * Defines a timetable: identity texts, a clocking acceptance interval, daily time amounts,
 * absence, overtime and compensable overtime voices with rounding values, and many child
 * collections of intervals, pauses and voices. Time-of-day fields are DateTime values anchored at
 * the library's zero date, while durations are int minutes, and Get/Set pairs convert both to
 * TimeSpan. GetExpectedMinimumDailyTime picks the daily requirement by timetable type, and the
 * counter voice checks guard against a null collection.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using System.Linq;
using Gallerio.Zenrinia.Model;
namespace Gallerio.Zenrinia.DomainModel.Timetables;
public class Timetable2 : BaseEntity
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string PayCode { get; set; } = string.Empty;
    public long IdCompaniesGroup { get; set; }
    public virtual CompaniesGroup2 CompaniesGroup { get; set; }
    public long? IdCustomComputationProfile { get; set; }
    public bool IsConform { get; set; }
    public bool IsMoreThan24Hours { get; set; }
    /// <summary>
    /// Only the time-of-day part of these two values is read through the getters below.
    /// </summary>
    public DateTime BeginClockingAcceptanceInterval { get; set; }
    public DateTime EndClockingAcceptanceInterval { get; set; }
    /// <summary>
    /// AbsenceLimit, StandardDailyTime and MinimumDailyTime hold minutes, as their FromMinutes
    /// getters show: 480 reads back as 8 hours.
    /// </summary>
    public int AbsenceLimit { get; set; }
    public int StandardDailyTime { get; set; }
    public int MinimumDailyTime { get; set; }
    public int Priority { get; set; }
    public TimetableType2 TimetableType { get; set; }
    public long IdAbsenceVoice { get; set; }
    public BaseVoice2 AbsenceVoice { get; set; } //FK non visibile in dbcontext. è per il db.updete della IdAbsenceVoice
    public long? IdAbsenceVoiceForClockingsInRigidBand { get; set; }
    public BaseVoice2 AbsenceVoiceForClockingsInRigidBand { get; set; } //FK non visibile in dbcontext. è per il db.updete della IdAbsenceVoiceForClockingsInRigidBand
    public bool AnomalyOnAbsenceVoiceUse { get; set; }
    public int AbsenceRounding { get; set; }
    public bool AbsenceRoundingApplyToAll { get; set; }
    public int OvertimeRounding { get; set; }
    public long IdOvertimeVoice { get; set; }
    public BaseVoice2 OvertimeVoice { get; set; } //FK non visibile in dbcontext. è per il db.updete della IdOvertimeVoice
    public bool AddElasticOvertimeToTotalTime { get; set; }
    public long IdCompensableOvertimeVoice { get; set; }
    public BaseVoice2 CompensableOvertimeVoice { get; set; } //FK non visibile in dbcontext. è per il db.updete della IdCompensableOvertimeVoice
    public string ExternalReference { get; set; }
    public bool AvailableForManualPlanning { get; set; }
    //Items
    public virtual ICollection<SimpleTimetable2> SimpleTimetables { get; set; }
    public virtual ICollection<AutomaticVoice2> AutomaticVoices { get; set; }
    public virtual ICollection<CounterVoice2> CounterVoices { get; set; }
    public virtual ICollection<ExemptsAutomaticVoice2> ExemptsAutomaticVoices { get; set; }
    public virtual ICollection<AbsenceAutoCompensationVoice2> AbsenceAutoCompensationVoices { get; set; }
    public virtual ICollection<ClockingModel2> ClockingModels { get; set; }
    public virtual ICollection<ClockingRoundingInterval2> ClockingRoundingIntervals { get; set; }
    public virtual ICollection<DailyTotalTimeInterval2> DailyTotalTimeIntervals { get; set; }
    public virtual ICollection<DayInterval2> DayIntervals { get; set; }
    public virtual ICollection<DayRoundingInterval2> DayRoundingIntervals { get; set; }
    public virtual ICollection<ElasticityInterval2> ElasticityIntervals { get; set; }
    public virtual ICollection<OvertimeRoundingInterval2> OvertimeRoundingIntervals { get; set; }
    public virtual ICollection<OvertimeRoundingIntervalBand2> OvertimeRoundingIntervalBands { get; set; }
    public virtual ICollection<TimePause2> TimePauses { get; set; }

    public TimeSpan GetBeginClockingAcceptanceInterval()
    {
        return BeginClockingAcceptanceInterval.TimeOfDay;
    }

    public void SetBeginClockingAcceptanceInterval(TimeSpan beginTime)
    {
        // The setter keeps the span as an offset from the zero date; the getter's TimeOfDay drops
        // any whole days in it.
        BeginClockingAcceptanceInterval = UtilDateTime.ZeroDateTime.Add(beginTime);
    }

    public TimeSpan GetEndClockingAcceptanceInterval()
    {
        return EndClockingAcceptanceInterval.TimeOfDay;
    }

    public void SetEndClockingAcceptanceInterval(TimeSpan endTime)
    {
        EndClockingAcceptanceInterval = UtilDateTime.ZeroDateTime.Add(endTime);
    }

    public TimeSpan GetAbsenceLimit()
    {
        return TimeSpan.FromMinutes(AbsenceLimit);
    }

    public void SetAbsenceLimit(TimeSpan time)
    {
        // The cast truncates fractional minutes: a span of 30.9 minutes stores 30.
        AbsenceLimit = (int)time.TotalMinutes;
    }

    public TimeSpan GetStandardDailyTime()
    {
        // Each getter builds a fresh TimeSpan from the stored minutes, so a negative stored value
        // gives a negative span.
        return TimeSpan.FromMinutes(StandardDailyTime);
    }

    public void SetStandardDailyTime(TimeSpan time)
    {
        StandardDailyTime = (int)time.TotalMinutes;
    }

    public TimeSpan GetMinimumDailyTime()
    {
        return TimeSpan.FromMinutes(MinimumDailyTime);
    }

    public void SetMinimumDailyTime(TimeSpan time)
    {
        MinimumDailyTime = (int)time.TotalMinutes;
    }

    public bool HasCounterVoices()
    {
        // Null and empty both count as having no counter voices.
        bool hasCounterVoices = CounterVoices != null && CounterVoices.Count > 0;
        return hasCounterVoices;
    }

    public bool HasCounterVoiceWithType(CounterVoiceType2 type)
    {
        bool hasCounterVoices = HasCounterVoices();

        // The && short-circuit keeps Any from running on a null collection.
        return (hasCounterVoices && CounterVoices.Any(o => o.CounterVoiceType == type));
    }

    public int GetExpectedMinimumDailyTime()
    {
        // Non-flexible types need the standard time and flexible ones the minimum. Example:
        // standard 480 and minimum 360 give 360 for Flexible and 480 otherwise.
        int time = StandardDailyTime;

        if (TimetableType == TimetableType2.Flexible)
        {
            time = MinimumDailyTime;
        }

        // The result is in minutes, like both source fields.
        return time;
    }


    public override string ToString()
    {
        return Name;
    }
    public override string GetEntityDescription()
    {
        return Name;
    }
}
