using System.Collections.Generic;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// The day of one employee, the jobs its entries refer to, and the day totals per voice id.
/// </summary>
public class GetDailyTimesheetDataResult
{
    public IEnumerable<TimesheetDayData> DaysData { get; set; } = new List<TimesheetDayData>();

    public IEnumerable<JobListItemData> JobsList { get; set; } = new List<JobListItemData>();

    public Dictionary<long, decimal> Totals { get; set; } = new();
}
