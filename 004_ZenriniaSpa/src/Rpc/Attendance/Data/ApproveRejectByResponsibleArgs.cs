using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// A responsible's decision on the listed requests of the employees in charge, with one comment for
/// all of them.
/// </summary>
public class ApproveRejectByResponsibleArgs
{
    public long IdResponsible { get; set; }

    public List<long> IdRequests { get; } = new();

    public bool Approved { get; set; }

    public string ApprovalComment { get; set; } = string.Empty;
}
