using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// Assigned totalizers with, per assigned totalizer id, the value expected at the end of its
/// period.
/// </summary>
public class GetTotalizersValuesResult
{
    public IEnumerable<AssignedTotalizer2> AssignedTotalizers { get; set; } = new List<AssignedTotalizer2>();

    public Dictionary<long, decimal> FutureValues { get; set; } = new();
}
