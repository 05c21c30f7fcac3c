/*
 * Renders one employee as a group of three table rows with one cell per day of the planned period:
 * a timetable row, an absence voice row and an absence minutes row. It reads its lookups, period
 * length, selection and per-day data from the cascaded EmployeesTimePlannerCascadeData. When this
 * employee is the selected one, the cells are combo boxes and time inputs whose callbacks write
 * into that day's PlannedDayData. Otherwise the cells show read-only codes and formatted times,
 * and clicking any row selects this employee through the shared cascade data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeesTimePlanner;

public class EmployeeRowsGroup : ComponentBase
{
    [Parameter] public LongValueLabel? Employee { get; set; }
    
    /// <summary>
    /// Defaults to an empty instance so the component has non-null lookups without a cascaded
    /// value. When a parent cascades one, that shared instance replaces it, and its selection and
    /// period drive every render.
    /// </summary>
    [CascadingParameter] private EmployeesTimePlannerCascadeData CascadeData { get; set; } = new();

    /// <summary>
    /// False when Employee is null. The cascade data holds a single selected id, so at most one
    /// employee group at a time renders in edit mode.
    /// </summary>
    private bool IsSelected => Employee != null && CascadeData.IdEmployeeGroupSelected == Employee.Value;
    /// <summary>
    /// Null lists from the cascade data become empty sequences, so the combo boxes always receive a
    /// non-null Data.
    /// </summary>
    private IEnumerable<LongValueLabel> AbsenceBaseVoices => CascadeData.AbsenceBaseVoices ?? Enumerable.Empty<LongValueLabel>();
    private IEnumerable<LongValueLabel> Timetables => CascadeData.Timetables ?? Enumerable.Empty<LongValueLabel>();
    private int DaysCount => CascadeData.DaysCount;

    /// <summary>
    /// Only the read-only rows call this. It goes through SelectIdEmployeeGroup, which also runs
    /// the cascade data's change callback, so the owner learns that this group is now the one being
    /// edited.
    /// </summary>
    private void HandleEmployeeRowClicked()
    {
        CascadeData.SelectIdEmployeeGroup(Employee?.Value);
    }
    
    
    /// <summary>
    /// Returns the Label of the timetable whose Value matches, or an empty string when the id is
    /// null or not found. SingleOrDefault throws if two timetables share the same id.
    /// </summary>
    private string GetTimetableCode(long? idTimetable)
    {
        if(idTimetable == null) return string.Empty;
        return CascadeData.Timetables.Where(o=>o.Value==idTimetable)
            .Select(o=>o.Label)
            .SingleOrDefault() ?? string.Empty;
    }
    
    /// <summary>
    /// Same lookup as GetTimetableCode, against the absence voices: null or unknown ids give an
    /// empty string, and duplicate ids throw.
    /// </summary>
    private string GetAbsenceBaseVoiceCode(long? idAbsenceBaseVoice)
    {
        if(idAbsenceBaseVoice == null) return string.Empty;
        return CascadeData.AbsenceBaseVoices.Where(o=>o.Value==idAbsenceBaseVoice)
            .Select(o=>o.Label)
            .SingleOrDefault() ?? string.Empty;
    }

    /// <summary>
    /// Zero minutes show as a blank cell instead of a formatted zero time. Any other value,
    /// negatives included, goes to MinutesToTime.
    /// </summary>
    private string GetAbsenceTimeFormatted(int absenceMinutes)
    {
        if (absenceMinutes == 0) return string.Empty;

        return UtilFormat.MinutesToTime(absenceMinutes);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Employee and its Value are both dereferenced with the null-forgiving operator, so both
        // must be set. The array is indexed by day - 1, so it must hold at least DaysCount
        // entries, for example 30 for a 30-day period.
        PlannedDayData[] days = CascadeData.PeriodData.GetEmployeeData(Employee!.Value!.Value);

        // The edit branch uses sequence numbers 0 to 29 and the read-only branch uses 30 to 50.
        // When the selection switches, the renderer's diff therefore replaces the rows rather than
        // matching editors against plain cells.
        if (IsSelected)
        {
            builder.OpenElement(0, "tr");
            builder.AddAttribute(1, "class", "employees-time-planner__table-tr-1 employees-time-planner__table-tr-selected");
            builder.OpenElement(2, "td");
            // The name cell spans all three rows of the group, so the second and third rows start
            // directly with their label cell.
            builder.AddAttribute(3, "rowspan", "3");
            builder.AddContent(4, Employee?.Label);
            builder.CloseElement();
            builder.AddMarkupContent(5, "<td>Orario</td>");
            // Sequence numbers stay constant inside the loop, as Blazor expects for repeated
            // content. day runs from 1 to DaysCount and maps to the zero-based array index.
            for (int day = 1; day <= DaysCount; day++)
            {
                PlannedDayData data = days[day - 1];
                builder.OpenElement(6, "td");
                builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(7);
                builder.AddAttribute(8, "Data", Timetables);
                builder.AddAttribute(9, "ShowLabel", false);
                builder.AddAttribute(10, "AllowClear", true);
                builder.AddAttribute(11, "Value", data.IdTimetable);
                // Each iteration declares its own data, so each callback captures that day's entry
                // rather than the last one. The chosen id, which is null when cleared because
                // AllowClear is true, is written into it directly without notifying the cascade
                // data.
                builder.AddAttribute(12, "ValueChanged",
                    EventCallback.Factory.Create<long?>(this, value => data.IdTimetable = value));
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(13, "tr");
            builder.AddAttribute(14, "class", "employees-time-planner__table-tr-2 employees-time-planner__table-tr-selected");
            builder.AddMarkupContent(15, "<td>Giustificativo</td>");
            for (int day = 1; day <= DaysCount; day++)
            {
                PlannedDayData data = days[day - 1];
                builder.OpenElement(16, "td");
                builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(17);
                builder.AddAttribute(18, "Data", AbsenceBaseVoices);
                builder.AddAttribute(19, "ShowLabel", false);
                builder.AddAttribute(20, "AllowClear", true);
                builder.AddAttribute(21, "Value", data.IdAbsenceBaseVoice);
                builder.AddAttribute(22, "ValueChanged",
                    EventCallback.Factory.Create<long?>(this, value => data.IdAbsenceBaseVoice = value));
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(23, "tr");
            builder.AddAttribute(24, "class", "employees-time-planner__table-tr-3 employees-time-planner__table-tr-selected");
            builder.AddMarkupContent(25, "<td>Ore giustificate</td>");
            for (int day = 1; day <= DaysCount; day++)
            {
                PlannedDayData data = days[day - 1];
                builder.OpenElement(26, "td");
                builder.OpenComponent<AsDayTimeInput>(27);
                // The input is bound to the day's minutes. Its MinutesChanged callback writes the
                // new value back into the same captured entry.
                builder.AddAttribute(28, "Minutes", data.AbsenceMinutes);
                builder.AddAttribute(29, "MinutesChanged",
                    EventCallback.Factory.Create<int>(this, value => data.AbsenceMinutes = value));
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();
            // Returning here keeps the read-only rows below from also being rendered for the
            // selected employee.
            return;
        }

        builder.OpenElement(30, "tr");
        builder.AddAttribute(31, "class", "employees-time-planner__table-tr-1");
        // Every read-only row carries this handler, so a click anywhere in the group selects it.
        // The edit rows above have no handler, so clicking them keeps the current selection.
        builder.AddAttribute(32, "onclick", EventCallback.Factory.Create(this, HandleEmployeeRowClicked));
        builder.OpenElement(33, "td");
        builder.AddAttribute(34, "rowspan", "3");
        builder.AddContent(35, Employee?.Label);
        builder.CloseElement();
        builder.AddMarkupContent(36, "<td>Orario</td>");
        for (int day = 1; day <= DaysCount; day++)
        {
            PlannedDayData data = days[day - 1];
            builder.OpenElement(37, "td");
            // Shows the timetable's label instead of its id, or a blank when no timetable is set.
            builder.AddContent(38, GetTimetableCode(data.IdTimetable));
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(39, "tr");
        builder.AddAttribute(40, "class", "employees-time-planner__table-tr");
        builder.AddAttribute(41, "onclick", EventCallback.Factory.Create(this, HandleEmployeeRowClicked));
        builder.AddMarkupContent(42, "<td>Giustificativo</td>");
        for (int day = 1; day <= DaysCount; day++)
        {
            PlannedDayData data = days[day - 1];
            builder.OpenElement(43, "td");
            builder.AddContent(44, GetAbsenceBaseVoiceCode(data.IdAbsenceBaseVoice));
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(45, "tr");
        builder.AddAttribute(46, "class", "employees-time-planner__table-tr");
        builder.AddAttribute(47, "onclick", EventCallback.Factory.Create(this, HandleEmployeeRowClicked));
        builder.AddMarkupContent(48, "<td>Ore giustificate</td>");
        for (int day = 1; day <= DaysCount; day++)
        {
            PlannedDayData data = days[day - 1];
            builder.OpenElement(49, "td");
            // Zero minutes render as an empty cell through GetAbsenceTimeFormatted.
            builder.AddContent(50, GetAbsenceTimeFormatted(data.AbsenceMinutes));
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
