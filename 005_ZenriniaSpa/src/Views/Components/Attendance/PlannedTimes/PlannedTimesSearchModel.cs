/*
 * Holds a nullable search date range, with both ends starting at today.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.PlannedTimes;

internal class PlannedTimesSearchModel
{
    public DateTime? FromDate { get; set; } = UtilDateTime.Today;
    public DateTime? ToDate { get; set; } = UtilDateTime.Today;
}
