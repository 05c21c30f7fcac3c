/*
 * Carries the inputs for a daily timesheet report: one date, an employee id list that starts
 * empty, ordering and highlighting flags, and an export format that defaults to PDF.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data {
  public class PrintDailyTimesheetReportArgs {
    public long IdCompany { get; set; }
    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();
    public DateTime Date { get; set; }
    public bool HighlightManualClockings { get; set; }
    public bool CreateAsPrintingTask { get; set; }
    public TaskExportFormat ExportFormat { get; set; } = TaskExportFormat.PDF;
    public TimesheetReportOrder Order { get; set; }
  }
}
