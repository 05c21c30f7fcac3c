/*
 * Carries the inputs for the yearly totals by type report, with an employee list that starts
 * empty.
 */
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data {
  public class PrintYearlyTotalsByTypeReportArgs {
    public long IdCompany { get; set; }
    public bool CreateAsPrintingTask { get; set; }
    public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();
    /// <summary>
    /// Read from UtilDateTime.Today each time an instance is created.
    /// </summary>
    public int Year { get; set; } = UtilDateTime.Today.Year;
  }
}
