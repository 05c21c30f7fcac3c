namespace Zenrinia.Spa.ViewModels.Application.TasksCreationComponent;

/// <summary>
/// The processing request a task-creation menu item stands for. The values are the menu item ids
/// (0, 3 and 11 are the section headers).
/// </summary>
public enum TaskCreationAction
{
    Processing_Compute = 1,

    Processing_Recalculate = 2,

    Print_TimesheetDay = 4,

    Print_TimesheetMonth = 5,

    Print_TimesheetWeek = 6,

    Print_AttendancesReport = 7,

    Print_YearlyHoursTotals = 8,

    Print_AccessesReport = 9,

    Print_AnomaliesReport = 10,

    Export_PayFile = 12,

    Export_WeeklyReport = 13
}
