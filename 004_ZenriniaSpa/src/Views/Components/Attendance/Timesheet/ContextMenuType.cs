namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// Which timesheet context menu is open: the day's, the clockings' or the results'.
/// </summary>
internal enum ContextMenuType
{
    Day,
    ClockingsMenu,
    ResultsMenu
}
