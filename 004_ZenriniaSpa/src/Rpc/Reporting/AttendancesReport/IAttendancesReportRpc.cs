/*
 * Declares async calls that build attendance and timesheet reports, each from its own args type
 * and each returning a ReportCreationResult, plus a lookup of report options per company.
 */
using Gallerio.Zenrinia.Data.Reporting;
using Gallerio.Zenrinia.Data.Reporting.Attendance;

using Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data;

namespace Zenrinia.Spa.Rpc.Reporting.AttendancesReport;

/// <summary>
/// Proveix mètodes per a la interción amb els informes de temps.
/// </summary>
public interface IAttendancesReportRpc
{
    Task<ReportCreationResult> PrintAttendancesReportAsync(PrintAttendancesReportArgs args);

    /// <summary>
    /// This is the only member here that does not return a ReportCreationResult, and it is keyed by
    /// company rather than by an args object.
    /// </summary>
    Task<AttendancesReportOptions> GetAttendancesReportOptionsAsync(long idCompany);

    Task<ReportCreationResult> PrintDailyTimesheetReportAsync(PrintDailyTimesheetReportArgs args);

    Task<ReportCreationResult> PrintWeeklyTimesheetReportAsync(PrintWeeklyTimesheetReportArgs args);

    Task<ReportCreationResult> PrintMonthlyTimesheetReportAsync(PrintMonthlyTimesheetReportArgs args);

    Task<ReportCreationResult> PrintWorkingDayAnomaliesReportAsync(PrintWorkingDayAnomaliestReportArgs args);

    Task<ReportCreationResult> PrintYearlyTotalsByTypeReportAsync(PrintYearlyTotalsByTypeReportArgs args);
}
