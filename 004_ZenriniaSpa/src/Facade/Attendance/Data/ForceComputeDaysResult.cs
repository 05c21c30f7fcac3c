namespace Zenrinia.Spa.Facade.Attendance.Data;

/// <summary>
/// Log of the computation of the days, filled only when it was asked to be recorded.
/// </summary>
public class ForceComputeDaysResult
{
    public string ComputationLog { get; set; } = string.Empty;
}
