namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// Commands of the timesheet employees options menu.
/// </summary>
internal enum EmployeesOptionsMenuItemType
{
    OrderByName,
    OrderByQualification,
    ShowOnlyWithAnomaliesInPeriod,
    ShowAll,
    OpenEmployeeDialog
}
