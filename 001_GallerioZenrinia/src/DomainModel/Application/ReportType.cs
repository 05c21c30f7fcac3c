/*
 * Names the report kinds, numbered by position from TimeSheet as 0 to DailyTimesheet as 10, so new
 * kinds go at the end.
 */
namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Kinds of reports
    /// </summary>
    public enum ReportType
    {
        TimeSheet,
        Employees,
        Attendances,
        AccessClockings,
        Anomalies,
        WeeklyTimeSheet,
        YearlyTotalsByType,
        NumberedPages,
        EmployeesStats,
        Expenses,
        DailyTimesheet
    }
}
