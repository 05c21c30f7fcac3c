/*
 * Carries the inputs for the working day anomalies report: a company, a date range, employee ids
 * and the anomaly levels to keep. Both lists start empty.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data {
  public class PrintWorkingDayAnomaliestReportArgs {
    public long IdCompany { get; set; }
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public bool CreateAsPrintingTask { get; set; }
    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();
    public IEnumerable<WorkingDayAnomalyLevel2> OnlyLevels { get; set; } = Array.Empty<WorkingDayAnomalyLevel2>();
  }
}
