/*
 * Holds what a timesheet view shows: its rows, totals keyed by a long id, and job list items.
 * Every collection starts empty, not null.
 */
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Model.Attendance.Timesheet;

public class TimesheetDataModel
{
    public IEnumerable<TimesheetRowModel> Rows { get; set; } = Array.Empty<TimesheetRowModel> ();

    /// <summary>
    /// Get-only, so callers fill this dictionary in place rather than replacing it.
    /// </summary>
    public Dictionary<long, decimal> Totals { get; } = new ();

    public IEnumerable<JobListItemData> JobListItems { get; set; } = Array.Empty<JobListItemData> ();
}
