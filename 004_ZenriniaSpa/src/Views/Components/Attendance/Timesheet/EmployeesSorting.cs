/*
 * Employee ordering: by name, or by qualification and then name.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

public enum EmployeesSorting {
    ByName,
    ByQualificationAndName
}
