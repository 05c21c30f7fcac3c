/*
 * Holds the state that the planner rows share through a cascade: the lookup lists, the period
 * bounds and their day count, the per-employee period data, and the selected employee group.
 * Selecting a group stores its id and then runs the optional callback given to the constructor, so
 * the owner can react to the change.
 */
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeesTimePlanner;

/// <summary>
/// Classe contenitore dei dati di cascading utilizzati da EmployeeRowGroup e dai componenti che lo contengono
/// </summary>
class EmployeesTimePlannerCascadeData
{
    private readonly Action? _selectionChangedCallback;

    /// <summary>
    /// With this constructor there is no callback, so selection changes only update
    /// IdEmployeeGroupSelected.
    /// </summary>
    public EmployeesTimePlannerCascadeData()
    {
        AbsenceBaseVoices = Enumerable.Empty<LongValueLabel>();
        Timetables = Enumerable.Empty<LongValueLabel>();
    }

    public EmployeesTimePlannerCascadeData(
        IEnumerable<LongValueLabel> absenceBaseVoices,
        IEnumerable<LongValueLabel> timetables,
        Action selectionChangedCallback)
    {
        AbsenceBaseVoices = absenceBaseVoices;
        Timetables = timetables;
        _selectionChangedCallback = selectionChangedCallback;
    }

    public PlannedPeriodData PeriodData { get; } = new();
    public DateTime StartPeriod { get; set; } = UtilDateTime.GetStartOfMonth(UtilDateTime.Today);
    public DateTime EndPeriod { get; set; } = UtilDateTime.GetEndOfMonth(UtilDateTime.Today);
    /// <summary>
    /// Counts days inclusively: a period from the 1st to the 30th gives 29 whole days + 1 = 30.
    /// TimeSpan.Days drops any partial day, so a time of day on EndPeriod adds no extra column.
    /// </summary>
    public int DaysCount => EndPeriod.Subtract(StartPeriod).Days + 1;
    public IEnumerable<LongValueLabel> AbsenceBaseVoices { get; init; }
    public IEnumerable<LongValueLabel> Timetables { get; set; }
    public long? IdEmployeeGroupSelected { get; private set; }

    /// <summary>
    /// A null id clears the selection. The callback runs after the id is stored, so it already sees
    /// the new value.
    /// </summary>
    public void SelectIdEmployeeGroup(long? idEmployee)
    {
        IdEmployeeGroupSelected = idEmployee;
        _selectionChangedCallback?.Invoke();
    }
}
