/*
 * Tracks a candidate employee's planned minutes, both as a running total and per week, as
 * anomalous shift rows are assigned to or removed from them. It also checks whether a shift still
 * fits within the weekly contract time, and formats used/available and excess hours for display.
 * SetWeeksPlannedTime loads the week ranges and their starting minutes. Without it, week lookups
 * return -1, adding or removing a shift changes only the total, and HasTimeForShiftInWeek returns
 * true. The descriptor class lists which row properties the table shows and how it orders and
 * sorts them.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons.Util;
namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.RepairBandShiftAnomalies;

public class CandidateEmployeeRow
{
    public long Id { get; set; }

    public Employee2 Employee { get; set; } = new Employee2();
    public string Name { get; set; } = string.Empty;
    public int Order { get; set; }
    public string PlanningUnit { get; set; } = string.Empty;
    public decimal DistanceKm { get; set; }
    public int PlannedHoursMinutes { get; set; }
    /// <summary>
    /// Parallel to _weeks: entry i holds the minutes planned inside week range i.
    /// </summary>
    private readonly List<int> _weeksTimeMinutes = new();
    private readonly List<DateTimeRange> _weeks = new();
    public void SetWeeksPlannedTime(IEnumerable<int> weeksTimeMinutes, IEnumerable<DateTimeRange> weeks)
    {
        _weeksTimeMinutes.Clear();
        _weeksTimeMinutes.AddRange(weeksTimeMinutes);

        _weeks.Clear();
        _weeks.AddRange(weeks);
    }
    public void AddPlannedShiftTime(AnomalousBandShiftRow shiftRow, Dictionary<long, ShiftBand2> shiftBands, Dictionary<long, ContractType2> contractTypes)
    {
        int time = shiftRow.GetShiftBaseDurationMinutes(shiftBands);
        PlannedHoursMinutes += time;
        AddOrRemoveFromWeek(time, shiftRow.PlannedBandShift.DayDate);
    }
    public void RemovePlannedShiftTime(AnomalousBandShiftRow shiftRow, Dictionary<long, ShiftBand2> shiftBands)
    {
        int time = shiftRow.GetShiftBaseDurationMinutes(shiftBands);
        PlannedHoursMinutes -= time;
        AddOrRemoveFromWeek(time, shiftRow.PlannedBandShift.DayDate, true);
    }
    /// <summary>
    /// Scans the weeks in order and returns the first range containing the day, with both ends
    /// inclusive, or -1 when no range contains it.
    /// </summary>
    private int GetWeekIndexForDate(DateTime day)
    {
        int weekIndex = -1;

        for (int i = 0; i < _weeks.Count; i++)
        {
            DateTimeRange week = _weeks[i];

            if (week.Start <= day && week.End >= day)
            {
                weekIndex = i;
                break;
            }
        }
        return weekIndex;
    }
    private void AddOrRemoveFromWeek(int minutes, DateTime day, bool remove = false)
    {
        // The time of day is dropped before comparing, so a shift at 08:00 on a week's last day
        // still matches an End set to that day at midnight.
        day = day.Date;
        int weekIndex = GetWeekIndexForDate(day);
        // A shift outside every loaded week still changed PlannedHoursMinutes but leaves the
        // weekly figures untouched.
        if (weekIndex < 0) return;
        if (remove) minutes *= -1;
        AddWeekTime(weekIndex, minutes);
    }
    private void AddWeekTime(int weekIndex, int minutes)
    {
        while (weekIndex >= _weeksTimeMinutes.Count) _weeksTimeMinutes.Add(0);
        _weeksTimeMinutes[weekIndex] += minutes;
    }
    public bool HasTimeForShiftInWeek(AnomalousBandShiftRow shiftRow, Dictionary<long, ShiftBand2> shiftBands)
    {
        int weekIndex = GetWeekIndexForDate(shiftRow.PlannedBandShift.DayDate.Date);
        // An unknown week, or a week with no recorded minutes, counts as having room.
        if (weekIndex < 0 || weekIndex >= _weeksTimeMinutes.Count) return true;
        int weekTime = _weeksTimeMinutes[weekIndex]; // time planned
        // The comparison is strict. With a contract of 2400, 1920 already planned and a 480-minute
        // shift, 480 > 480 is false, so a shift that would exactly fill the week is refused.
        return ContractHoursMinutes - weekTime > shiftRow.GetShiftBaseDurationMinutes(shiftBands);
    }
    public int ContractHoursMinutes { get; set; }
    /// <summary>
    /// Goes negative once planned time exceeds the contract.
    /// </summary>
    public int HoursAvailableAsMinutes => ContractHoursMinutes - PlannedHoursMinutes;
    public string HoursUsedAvailable => FormatTime(TimeSpan.FromMinutes(PlannedHoursMinutes)) + "/" + FormatTime(TimeSpan.FromMinutes(ContractHoursMinutes));
    private static string FormatTime(TimeSpan time)
    {
        // Whole hours print as a bare number, e.g. 2400 minutes gives "40", while 450 minutes goes
        // to UtilFormat.Time.
        if (time == TimeSpan.Zero) return "0";
        if (time.Minutes == 0) return ((int)time.TotalHours).ToString();
        return UtilFormat.Time(time);
    }
    public int HoursExcessAsMinutes { get; set; }
    /// <summary>
    /// Positive excess gets a "+" prefix; zero and negative values get a space instead.
    /// </summary>
    public string HoursExcessDescription => (HoursExcessAsMinutes > 0 ? "+" : " ") + UtilFormat.MinutesToHours60(HoursExcessAsMinutes, true);
}
public class CandidateEmployeeRowDescriptor : TableDescriptor<CandidateEmployeeRow>
{
    public CandidateEmployeeRowDescriptor() : base(nameof(CandidateEmployeeRow)) { }
    protected override void BuildFieldDescriptors()
    {
        AddFields<CandidateEmployeeRow>(
            new FieldDescriptor(nameof(CandidateEmployeeRow.Id)),
            new FieldDescriptor(nameof(CandidateEmployeeRow.HoursUsedAvailable)),
            new FieldDescriptor(nameof(CandidateEmployeeRow.Name)),
            new FieldDescriptor(nameof(CandidateEmployeeRow.Order)),
            new FieldDescriptor(nameof(CandidateEmployeeRow.PlannedHoursMinutes), FieldDataType.Time),
            new FieldDescriptor(nameof(CandidateEmployeeRow.PlanningUnit)));

        // Id and PlanningUnit are registered as fields above but are left out of this column
        // order.
        SetFieldsOrder(nameof(CandidateEmployeeRow.Order), nameof(CandidateEmployeeRow.Name), nameof(CandidateEmployeeRow.PlannedHoursMinutes), nameof(CandidateEmployeeRow.HoursUsedAvailable));
        SetSortOrder(new FieldSort(nameof(CandidateEmployeeRow.Order), FieldSortMode.Ascending));
    }
}
