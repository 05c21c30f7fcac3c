using System.Collections.Generic;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// The office's decision on the listed requests, with one comment for all of them.
/// </summary>
public class ApproveRejectByOfficeArgs
{
    public List<long> IdRequests { get; } = new();

    public bool Approved { get; set; }

    public string ApprovalComment { get; set; } = string.Empty;
}
