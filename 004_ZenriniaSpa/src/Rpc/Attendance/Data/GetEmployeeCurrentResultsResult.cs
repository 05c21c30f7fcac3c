using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// An employee's current results, per day; days without results are not listed.
/// </summary>
public class GetEmployeeCurrentResultsResult
{
    public Dictionary<DateTime, IEnumerable<CurrentResult2>> ResultsByDate { get; set; } = new();
}
