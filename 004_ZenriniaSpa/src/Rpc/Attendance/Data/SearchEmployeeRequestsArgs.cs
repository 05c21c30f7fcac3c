using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// Requests of a company in a date range. Each Filter flag turns on the filter of the value next to
/// it; an empty IdEmployeesOnly means every employee.
/// </summary>
public class SearchEmployeeRequestsArgs
{
    public long IdCompany { get; set; }

    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }

    public bool FilterByType { get; set; }

    public EmployeeRequestType2 RequestType { get; set; }

    public bool FilterByState { get; set; }

    public EmployeeRequestState2 RequestState { get; set; }

    public bool FilterByDetailState { get; set; }

    public EmployeeRequestApprovalState2 DetailState { get; set; }

    public List<long> IdEmployeesOnly { get; } = new();
}
