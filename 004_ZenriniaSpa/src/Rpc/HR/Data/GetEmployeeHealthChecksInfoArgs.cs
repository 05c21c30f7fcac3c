using System;
using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.HR.Data;

/// <summary>
/// Search of the health checks of a company's employees. The date range applies to the next visit
/// date when FilterByNextVisitDate is set, else to the check date; each Only flag narrows the
/// results to the checks that have it.
/// </summary>
public class GetEmployeeHealthChecksInfoArgs
{
    public long IdCompany { get; set; }

    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }

    public bool FilterByNextVisitDate { get; set; }

    public bool NotSuitableOnly { get; set; }

    public bool WithLimitationsOnly { get; set; }

    public bool WithPrescriptionsOnly { get; set; }
}
