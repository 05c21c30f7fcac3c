/*
 * Computes the date of a moving holiday for a year. Only Easter is handled, and any other
 * MobileHolidayType throws.
 */
namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// Dates of the holidays that move from year to year.
    /// </summary>
    public static class UtilDateCalculator
    {
        public static DateTime CalculateHoliday(MobileHolidayType holiday, int year)
        {
            switch (holiday)
            {
                case MobileHolidayType.Easter:
                    return CalculateEasterSunday(year);
                default:
                    throw new ArgumentOutOfRangeException(nameof(holiday), holiday, "Not a moving holiday.");
            }
        }

        /// <summary>
        /// Gregorian Easter Sunday (anonymous Gregorian algorithm).
        /// </summary>
        private static DateTime CalculateEasterSunday(int year)
        {
            // a is the year's place in the 19-year cycle, and b to l feed h and l.
            int a = year % 19;
            int b = year / 100;
            int c = year % 100;
            int d = b / 4;
            int e = b % 4;
            int f = (b + 8) / 25;
            int g = (b - f + 1) / 3;
            int h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4;
            int k = c % 4;
            int l = (32 + 2 * e + 2 * i - h - k) % 7;
            int m = (a + 11 * h + 22 * l) / 451;
            // Dividing h + l - 7m + 114 by 31 gives month 3 or 4, and the remainder plus one gives
            // the day. For example, if h + l - 7m is 9, the sum is 123, which gives month 3 and
            // day 31.
            int month = (h + l - 7 * m + 114) / 31;
            int day = ((h + l - 7 * m + 114) % 31) + 1;
            return new DateTime(year, month, day);
        }
    }
}
