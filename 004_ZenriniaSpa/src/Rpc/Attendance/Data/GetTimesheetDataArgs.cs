using System;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// The days of one employee from FromDate to ToDate, both included.
/// </summary>
public class GetTimesheetDataArgs
{
    public long IdCompaniesGroup { get; set; }

    public long IdCompany { get; set; }

    public long IdEmployee { get; set; }

    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }
}
