/*
 * Arguments of an absence plan read. IdEmployees starts as an empty array, so an unset list sends
 * no ids.
 */
using System;
using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

public class GetAbsencePlanDataArgs
{
    public long IdCompany { get; set; }

    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }
}
