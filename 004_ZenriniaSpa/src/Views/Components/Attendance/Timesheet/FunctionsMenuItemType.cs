namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// Commands of the timesheet functions menu.
/// </summary>
internal enum FunctionsMenuItemType
{
    AddResultInSelection,
    AssignTimetablesToSelection,
    Compute,
    ComputeAndRecalculate,
    PrintMonthlyTimesheet,
    PrintWeeklyTimesheet,
    Recalculate,
    ReplaceResultsInSelection
}
