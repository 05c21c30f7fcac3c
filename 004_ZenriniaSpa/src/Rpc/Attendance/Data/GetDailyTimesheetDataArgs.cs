using System;
using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// One day of the listed employees.
/// </summary>
public class GetDailyTimesheetDataArgs
{
    public long IdCompaniesGroup { get; set; }

    public long IdCompany { get; set; }

    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

    public DateTime Date { get; set; }
}
