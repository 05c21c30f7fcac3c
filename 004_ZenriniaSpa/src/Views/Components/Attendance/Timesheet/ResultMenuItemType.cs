namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// Commands of the timesheet results context menu.
/// </summary>
internal enum ResultMenuItemType
{
    AddResult,
    DeleteResult,
    EditResult,
    EditAllResults
}
