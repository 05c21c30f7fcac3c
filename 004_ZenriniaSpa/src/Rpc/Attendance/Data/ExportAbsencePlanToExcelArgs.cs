using System;
using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// The months from FromDate to ToDate, both given as the first day of their month.
/// </summary>
public class ExportAbsencePlanToExcelArgs
{
    public long IdCompany { get; set; }

    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }
}
