namespace Zenrinia.Spa.Views.Components.Attendance.WorkingDayAnomalies;

/// <summary>
/// Which anomalies a search or a report covers: all of them, or only the warnings
/// (the non-blocking and informational levels).
/// </summary>
public enum WorkingDayAnomaliesLevelSearch
{
    All,

    AllWarnings
}
