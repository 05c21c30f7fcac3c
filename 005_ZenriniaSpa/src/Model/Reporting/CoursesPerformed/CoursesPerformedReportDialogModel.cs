/*
 * Holds a non-nullable report date range: the start is today minus one month passed through
 * GetStartOfMonth, and the end is today.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.Reporting.CoursesPerformed;

public class CoursesPerformedReportDialogModel
{
    public DateTime FromDate { get; set; } = UtilDateTime.GetStartOfMonth(UtilDateTime.Today.AddMonths(-1));
        
    public DateTime ToDate { get; set; } = UtilDateTime.Today;
}
