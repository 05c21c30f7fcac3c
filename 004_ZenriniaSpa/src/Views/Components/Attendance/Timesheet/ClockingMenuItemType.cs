namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// Commands of the timesheet clockings context menu (monthly and daily).
/// </summary>
public enum ClockingMenuItemType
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
