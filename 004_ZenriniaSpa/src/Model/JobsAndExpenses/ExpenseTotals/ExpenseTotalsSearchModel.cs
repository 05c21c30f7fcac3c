/*
 * Holds an optional date range that, at construction, defaults to the start of the current month
 * through today.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.JobsAndExpenses.ExpenseTotals
{
    public class ExpenseTotalsSearchModel
    {
        public DateTime? FromDate { get; set; } = UtilDateTime.GetStartOfMonth(DateTime.Today);
        public DateTime? ToDate { get; set; } = UtilDateTime.Today;
    }
}
