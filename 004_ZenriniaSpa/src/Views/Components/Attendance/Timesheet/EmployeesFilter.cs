/*
 * Employee list filter: None by default, or only employees with anomalies.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

public enum EmployeesFilter {
    None,
    
    WithAnomalies
}
