/*
 * Carries the inputs for a timesheet report over a range of months, given as separate from and to
 * month and year integers, plus flags for remarks, week totals and job output.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data {
  public class PrintMonthlyTimesheetReportArgs {
    public long IdCompany { get; set; }
    public bool CreateAsPrintingTask { get; set; }
    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();
    public int FromMonth { get; set; }
    public int FromYear { get; set; }
    public int ToMonth { get; set; }
    public int ToYear { get; set; }
    public bool HighlightManualClockings { get; set; }
    public bool PrintRemarks { get; set; }
    public TimesheetReportOrder Order { get; set; }
    public bool HideWeekTotals { get; set; }
    public bool PrintJobsTotals { get; set; }
    public bool PrintClockedJobs { get; set; }
    /// <summary>
    /// This property has no initializer, unlike the other args classes, so it starts at the enum's
    /// zero value unless it is set.
    /// </summary>
    public TaskExportFormat ExportFormat { get; set; }
  }
}
