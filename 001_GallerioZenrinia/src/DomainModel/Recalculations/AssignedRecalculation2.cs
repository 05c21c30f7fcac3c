/*
 * Links a recalculation to a recalculation profile with a begin date, priority, competence and
 * periodicity settings and two flags. Both durations are persisted as int minutes and reach
 * callers as TimeSpan through the Get/Set pairs.
 */
using System;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Recalculations;

public class AssignedRecalculation2 : BaseEntity
{
    public AssignedRecalculation2()
    {
        BeginDate = UtilDateTime.ZeroDateTime;
    }
    public long IdRecalculationProfile { get; set; }
    public virtual RecalculationProfile2 RecalculationProfile { get; set; }
    public long IdRecalculation { get; set; }
    public Recalculation2 Recalculation { get; set; }
    public DateTime BeginDate { get; set; }
    public int Priority { get; set; }
    /// <summary>
    /// Both durations default to 1 minute, as read back by their getters.
    /// </summary>
    public int CompetenceDuration { get; set; } = 1;
    public int PeriodicityDuration { get; set; } = 1;
    public CompetenceType2 CompetenceType { get; set; }
    public PeriodicityType2 PeriodicityType { get; set; }
    public RecalculationResultType2 ResultType { get; set; }
    public bool ProcessIncompletePeriods { get; set; }
    public bool Disabled { get; set; }



    public TimeSpan GetCompetenceDuration()
    {
        return TimeSpan.FromMinutes(CompetenceDuration);
    }

    public void SetCompetenceDuration(TimeSpan time)
    {
        // The cast truncates toward zero: 90.7 minutes is stored as 90.
        CompetenceDuration = (int)time.TotalMinutes;
    }

    public TimeSpan GetPeriodicityDuration()
    {
        return TimeSpan.FromMinutes(PeriodicityDuration);
    }

    public void SetPeriodicyDuration(TimeSpan time)
    {
        // Same minute truncation as the competence setter.
        PeriodicityDuration = (int)time.TotalMinutes;
    }

    public override string ToString()
    {
        return string.Format("Id Recalculation: {0}", IdRecalculation);
    }
}
