using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.DataViews;

/// <summary>
/// Shows a number of minutes in a chosen time format.
/// </summary>
internal static class MinutesFormat
{
    /// <summary>
    /// Minutes stay minutes; the decimal formats give hours with a decimal fraction (90 gives
    /// 1.5); the others give hours with the minutes after the point (90 gives 1.30).
    /// </summary>
    public static decimal Format(decimal minutes, TimeFormat timeFormat)
    {
        return timeFormat switch
        {
            TimeFormat.Minutes => minutes,
            TimeFormat.Centesimal or TimeFormat.Time2Decimal or TimeFormat.HoursAndDecimals or TimeFormat.Hours
                => UtilDateTime.MinutesToHours((int)minutes),
            _ => UtilDateTime.MinutesToHours60((int)minutes)
        };
    }
}
