/*
 * Defines a named group of timetables for a companies group, with its member items, a flag for
 * choosing a timetable by clockings count, and a time for missing clockings kept as int minutes
 * and exchanged as TimeSpan.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Model;
namespace Gallerio.Zenrinia.DomainModel.Timetables;
public class TimetablesGroup2 : BaseEntity
{
    public TimetablesGroup2()
    {
        Name = string.Empty;
    }
    public long IdCompaniesGroup { get; set; }
    public virtual CompaniesGroup2 CompaniesGroup { get; set; }
    public long? IdCustomComputationProfile { get; set; }
    public virtual CustomComputationProfile CustomComputationProfile { get; set; }
    public string Name { get; set; }
    public int TimeForMissingClockings { get; set; }
    public bool UseClockingsNumberToSelectTimetable { get; set; }
    public string ExternalReference { get; set; }

    public virtual ICollection<TimetablesGroupItem2> Items { get; set; }

    public void SetTimeForMissingClockings(TimeSpan time)
    {
        // Fractional minutes are truncated: 45.5 minutes stores 45, and reading back gives 45
        // minutes.
        TimeForMissingClockings = (int)time.TotalMinutes;
    }

    public TimeSpan GetTimeForMissingClockings()
    {
        return TimeSpan.FromMinutes(TimeForMissingClockings);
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
