using System;
using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.HR.Data;

/// <summary>
/// Search of the courses performed by a company's employees. The date range applies to the
/// expiry date when FilterByExpiryDate is set, else to the completion date.
/// </summary>
public class GetEmployeeCoursesInfoArgs
{
    public long IdCompany { get; set; }

    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }

    public bool FilterByExpiryDate { get; set; }

    public string SearchKeyword { get; set; }
}
