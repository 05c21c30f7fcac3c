/*
 * Renders the day cell of a timesheet row and turns the day's data into CSS modifier classes and a
 * tooltip. Selection is stored on the shared TimesheetDayData object, so a click changes what the
 * rest of the timesheet reads from it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Model.Attendance.Timesheet;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// First cell of a timesheet row: the day, with markers for manual state, anomalies and remarks.
/// A click toggles the day's selection; a right click asks the timesheet for the day menu.
/// </summary>
public partial class DayCell : ComponentBase
{
    [CascadingParameter] public TimesheetCascadeData? CascadeData { get; set; }

    [Parameter] public TimesheetDayData? DayData { get; set; }

    [Parameter] public bool IsHoliday { get; set; }

    [Parameter] public EventCallback<MouseEventArgs> OnContextMenuRequested { get; set; }

    private void HandleClick(MouseEventArgs e)
    {
        // Without day data the cell has nothing to select.
        if (DayData is null) { return; }
        DayData.Selected = !DayData.Selected;
    }

    private Task HandleContextMenu(MouseEventArgs e) => OnContextMenuRequested.InvokeAsync(e);

    private string GetCssClass()
    {
        var css = "timesheet__day";
        if (DayData is null) { return css; }
        if (DayData.Selected) { css += " timesheet__day--selected"; }
        // The day is marked as a holiday if either the row says so through IsHoliday or the loaded
        // working day does. A missing working day counts as not a holiday.
        if (IsHoliday || DayData.WorkingDay?.IsHoliday == true) { css += " timesheet__day--holiday"; }
        if (DayData.Date.DayOfWeek == DayOfWeek.Sunday) { css += " timesheet__day--sunday"; }
        if (DayData.IsManualWorkingDay) { css += " timesheet__day--manual"; }
        // The day is marked anomalous when its state says so, or when any anomaly is listed even
        // though the state is not anomalous.
        if (DayData.WorkingDay?.DayState == WorkingDayState2.Anomalous || DayData.WorkingDayAnomalies.Any()) { css += " timesheet__day--anomalous"; }
        if (DayData.WorkingDay?.DayState == WorkingDayState2.ToBeComputed) { css += " timesheet__day--to-be-computed"; }
        return css;
    }

    private string? GetTitle()
    {
        var remarks = DayData?.WorkingDayInfo?.Remarks;
        // Blank or whitespace-only remarks give null, so no tooltip is shown for them.
        return string.IsNullOrWhiteSpace(remarks) ? null : remarks;
    }
}
