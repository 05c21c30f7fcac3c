/*
 * Defines a time profile for a companies group: a profile type, a turn day count, night-time
 * detection settings and a worked-holiday timetable, plus numbered items. The night times are
 * stored as DateTime values anchored at the library's zero date, with Get/Set pairs that exchange
 * only a TimeSpan, and SortItemsByNumber reorders the items in place.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using System.Linq;
using Gallerio.Zenrinia.Model;
namespace Gallerio.Zenrinia.DomainModel.Timetables;
public class TimeProfile2 : BaseEntity
{
    public TimeProfile2()
    {
        Name = string.Empty;
        // Defaults are a weekly profile type and detection by clockings time, with all three night
        // times at the zero date.
        ProfileType = TimeProfileType2.Weekly;
        NightEnterFromTime = UtilDateTime.ZeroDateTime;
        NightEnterWithinTime = UtilDateTime.ZeroDateTime;
        NightExitWithinTime = UtilDateTime.ZeroDateTime;
        NightTimeDetectionMode = NightTimeDetectionMode2.ByClockingsTime;
    }
    //Relazioni
    public long IdCompaniesGroup { get; set; }
    public virtual CompaniesGroup2 CompaniesGroup { get; set; }
    public long? IdCustomComputationProfile { get; set; }
    public virtual CustomComputationProfile CustomComputationProfile { get; set; }
    //Dati
    public string Name { get; set; }
    public TimeProfileType2 ProfileType { get; set; }
    public int TurnDays { get; set; }
    public NightTimeDetectionMode2 NightTimeDetectionMode { get; set; }
    public DateTime NightEnterFromTime { get; set; }
    public DateTime NightEnterWithinTime { get; set; }
    public DateTime NightExitWithinTime { get; set; }
    public long IdWorkedHolidayTimetable { get; set; }
    public string ExternalReference { get; set; }
    public virtual Timetable2 WorkedHolidayTimetable { get; set; } //FK non visibile in dbcontext. è per il db.updete della IdWorkedHolidayTimetable
    //Items
    public virtual ICollection<TimeProfileItem2> Items { get; set; }
    public void SortItemsByNumber()
    {
        if (!(Items?.Count > 0))
        {
            return;
        }

        // ToArray copies the sorted items before Clear, because a lazy query would otherwise read
        // from the emptied collection. OrderBy is stable, so items with equal numbers keep their
        // relative order.
        TimeProfileItem2[] items = Items.OrderBy(o => o.Number).ToArray();
        Items.Clear();
        foreach (TimeProfileItem2 item in items)
        {
            Items.Add(item);
        }
    }
    public TimeSpan GetNightEnterFromTime()
    {
        return NightEnterFromTime.TimeOfDay;
    }
    public void SetNightEnterFromTime(TimeSpan time)
    {
        // The getter returns only TimeOfDay, so whole days in the given span do not come back from
        // a read.
        NightEnterFromTime = UtilDateTime.ZeroDateTime.Add(time);
    }
    public TimeSpan GetNightExitWithinTime()
    {
        return NightExitWithinTime.TimeOfDay;
    }
    public void SetNightExitWithinTime(TimeSpan time)
    {
        NightExitWithinTime = UtilDateTime.ZeroDateTime.Add(time);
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
