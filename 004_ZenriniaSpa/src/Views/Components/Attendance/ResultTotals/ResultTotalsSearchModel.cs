/*
 * Holds the result totals search criteria. By default it covers the current month from its first
 * day through today, totalled by month, with TimeFormat left at its enum default.
 */
using Gallerio.Zenrinia.Data.Attendance;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.ResultTotals;

public class ResultTotalsSearchModel
{
    public DateTime? FromDate { get; set; } = UtilDateTime.GetStartOfMonth(DateTime.Today);
    public DateTime? ToDate { get; set; } = UtilDateTime.Today;
    public ResultTotalPeriodType PeriodType { get; set; } = ResultTotalPeriodType.Month;
    public TimeFormat TimeFormat { get; set; }
}
