/*
 * One timesheet row for a date. It holds clockings and results in index-addressable lists, plus
 * optional day data, and picks the cell border CSS class from the working-day state.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Model.Attendance.Timesheet;

public class TimesheetRowModel
{
    public List<Clocking2> Clockings { get; } = new ();

    public List<CurrentResult2> Results { get; } = new ();

    public DateTime Date { get; set; }

    public TimesheetDayData? DayData { get; set; }

    /// <summary>
    /// An index past the end returns null instead of throwing, so any row can be asked for column
    /// N.
    /// </summary>
    public Clocking2? GetClocking (int index) =>
        index >= Clockings.Count
            ? null
            : Clockings[index];

    public CurrentResult2? GetResult (int index) =>
        index >= Results.Count
            ? null
            : Results[index];

    public string GetDayBorderCssClass ()
    {
        if ((DayData?.WorkingDay) is { } workingDay)
        {
            // The border is red only when unauthorized overtime is nonzero and the day is not
            // Rejected. Missing day data or a missing working day falls through to the plain
            // border.
            return workingDay.OvertimeUnauthorized != 0 && workingDay.DayState != WorkingDayState2.Rejected
                ? "timesheet-cell-border--red"
                : "timesheet-cell-border";
        }

        return "timesheet-cell-border";
    }
}
