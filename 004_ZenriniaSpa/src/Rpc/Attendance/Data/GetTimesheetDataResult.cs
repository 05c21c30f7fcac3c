using System.Collections.Generic;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// The days read, the jobs their entries refer to, and the period totals per voice id.
/// </summary>
public class GetTimesheetDataResult
{
    public IEnumerable<TimesheetDayData> DaysData { get; set; } = new List<TimesheetDayData>();

    public IEnumerable<JobListItemData> JobsList { get; set; } = new List<JobListItemData>();

    public Dictionary<long, decimal> Totals { get; set; } = new();
}
