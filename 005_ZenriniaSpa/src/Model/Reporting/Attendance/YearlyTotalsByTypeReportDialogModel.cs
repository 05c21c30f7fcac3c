/*
 * Holds the inputs a report dialog edits: a year that starts at the current year, and the
 * printing-task flags.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.Reporting.Attendance;

public class YearlyTotalsByTypeReportDialogModel
{
    public bool CreateAsPrintingTask { get; set; }

    public bool CanChangeCreateAsPrintingTask { get; set; } = true;

    public int Year { get; set; } = UtilDateTime.Today.Year;
}
