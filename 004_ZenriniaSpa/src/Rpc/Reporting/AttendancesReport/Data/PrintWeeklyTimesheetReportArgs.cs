/*
 * Carries the inputs for a weekly timesheet report. The week is picked by any date inside it,
 * InWeekDate, and the employee list starts empty.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data {
  public class PrintWeeklyTimesheetReportArgs {
    public long IdCompany { get; set; }
    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();
    public DateTime InWeekDate { get; set; }
    public bool HideWeeklyTotals { get; set; }
    public bool HighlightManualClockings { get; set; }
    public bool PrintRemarks { get; set; }
    public TimesheetReportOrder Order { get; set; }
    public bool CreateAsPrintingTask { get; set; }
    /// <summary>
    /// Defaults to PDF. AttendancesReportRpc casts it by number to the gRPC format enum.
    /// </summary>
    public TaskExportFormat ExportFormat { get; set; } = TaskExportFormat.PDF;
  }
}
