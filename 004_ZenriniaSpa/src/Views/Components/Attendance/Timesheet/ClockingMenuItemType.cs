namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// Commands of the timesheet clockings context menu.
/// </summary>
internal enum ClockingMenuItemType
{
    AddClocking,
    DeleteClocking,
    DisableClocking,
    EditClocking,
    EditAllClockings,
    ManageClockingJobAttachments,
    ShowDisabledClockings,
    ShowGeolocationMap
}
