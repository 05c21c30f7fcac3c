namespace Zenrinia.Spa.Rpc.Attendance.Data;

/// <summary>
/// Log of the computation, filled only when it was asked to be recorded.
/// </summary>
public class ForceComputeDatesResult
{
    public string ComputationLog { get; set; } = string.Empty;
}
