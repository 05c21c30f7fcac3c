/*
 * Holds a date range, by default from the start of the current month through today, together with
 * a time display format.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.JobsAndExpenses.JobTotals;

public class JobTotalsSearchModel
{
    public DateTime? FromDate { get; set; } = UtilDateTime.GetStartOfMonth(DateTime.Today);
    public DateTime? ToDate { get; set; } = UtilDateTime.Today;
    public TimeFormat TimeFormat {get;set;}
}
