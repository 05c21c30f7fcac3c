/*
 * Holds the inputs for one month's attendances report request. The defaults give an empty employee
 * list, fresh default options and PDF output, so only company, month and year have to be set.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data {
  public class PrintAttendancesReportArgs {
    public long IdCompany { get; set; }
    public IEnumerable<long> LimitToIdEmployees { get; set; } = Enumerable.Empty<long>();
    public int Month { get; set; }
    public int Year { get; set; }
    public AttendancesReportOptions Options { get; set; } = new AttendancesReportOptions();
    public bool CreateAsPrintingTask { get; set; }
    public TaskExportFormat SelectedFormat { get; set; } = TaskExportFormat.PDF;
  }
}
