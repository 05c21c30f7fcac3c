/*
 * Both default search dates derive from the month before today, using UtilDateTime month helpers.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Stats.OvertimeNotAuthorized;

public class OvertimeNotAuthorizedSearchModel
{
    public DateTime? FromDate { get; set; } = UtilDateTime.GetStartOfMonth(DateTime.Today).AddMonths(-1);
    public DateTime? ToDate { get; set; } = UtilDateTime.GetEndOfMonth(UtilDateTime.Today.AddMonths(-1));
}
