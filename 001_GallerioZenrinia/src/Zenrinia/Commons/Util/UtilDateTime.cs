using System.Globalization;

namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// Date helpers. Unset dates are stored as <see cref="ZeroDateTime"/> and times as the zero date
    /// plus the time of day.
    /// </summary>
    public static class UtilDateTime
    {
        /// <summary>
        /// The date that stands for "no date"; times are kept on this date.
        /// </summary>
        public static readonly DateTime ZeroDateTime = new DateTime(1899, 12, 30);

        public static DateTime Today => DateTime.Today;

        public static DateTime Now => DateTime.Now;

        public static DateTime NowUtc => DateTime.UtcNow;

        /// <summary>
        /// True when the value falls on the zero date, whatever its time of day.
        /// </summary>
        public static bool IsZeroDate(this DateTime? value)
        {
            return value.HasValue && value.Value.Date == ZeroDateTime.Date;
        }

        public static bool IsZeroDate(this DateTime value)
        {
            return IsZeroDate((DateTime?)value);
        }

        /// <summary>
        /// True for null, DateTime.MinValue and the zero date.
        /// </summary>
        public static bool IsEmptyDate(this DateTime? value)
        {
            return value == null || value.Value == DateTime.MinValue || IsZeroDate(value);
        }

        public static bool IsEmptyDate(this DateTime value)
        {
            return IsEmptyDate((DateTime?)value);
        }

        /// <summary>
        /// Keeps the time of day and moves it onto the zero date: 2024-03-05 14:30 gives the zero
        /// date plus 14:30.
        /// </summary>
        public static DateTime SetDateToZeroDate(DateTime value)
        {
            return ZeroDateTime.Add(value.TimeOfDay);
        }

        public static DateTime? GetDateOnly(DateTime? value)
        {
            return value?.Date;
        }

        public static DateTime GetStartOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        public static DateTime GetEndOfMonth(this DateTime date)
        {
            return GetEndOfMonth(date.Year, date.Month);
        }

        public static DateTime GetEndOfMonth(int year, int month)
        {
            return new DateTime(year, month, DateTime.DaysInMonth(year, month));
        }

        /// <summary>
        /// Weeks run from Monday to Sunday.
        /// </summary>
        public static DateTime GetStartOfWeek(DateTime date)
        {
            return date.Date.AddDays(1 - DayOfWeekToMondayDayNumber(date.DayOfWeek));
        }

        public static DateTime GetEndOfWeek(this DateTime date)
        {
            return GetStartOfWeek(date).AddDays(6);
        }

        /// <summary>
        /// Monday is 1 and Sunday is 7.
        /// </summary>
        public static int DayOfWeekToMondayDayNumber(DayOfWeek dayOfWeek)
        {
            return dayOfWeek == DayOfWeek.Sunday ? 7 : (int)dayOfWeek;
        }

        /// <summary>
        /// Day names from Monday to Sunday in the current culture.
        /// </summary>
        public static string[] GetDaysOfWeekLabels(bool shortFormat)
        {
            var format = CultureInfo.CurrentCulture.DateTimeFormat;
            string[] names = shortFormat ? format.AbbreviatedDayNames : format.DayNames;
            return Enumerable.Range(1, 7).Select(n => names[n % 7]).ToArray();
        }

        /// <summary>
        /// Every day from the first to the last date, both included.
        /// </summary>
        public static IEnumerable<DateTime> GetDatesInPeriod(DateTime fromDate, DateTime toDate)
        {
            for (DateTime day = fromDate.Date; day <= toDate.Date; day = day.AddDays(1))
                yield return day;
        }

        /// <summary>
        /// Days from the first to the last date, both included.
        /// </summary>
        public static int CountDaysInRange(DateTime fromDate, DateTime toDate)
        {
            return (toDate.Date - fromDate.Date).Days + 1;
        }

        /// <summary>
        /// Complete months between the two dates (15 Jan to 14 Mar gives 1); with
        /// countPartialMonths every calendar month touched counts (15 Jan to 14 Mar gives 3).
        /// </summary>
        public static int CountMonthsInRange(DateTime fromDate, DateTime toDate, bool countPartialMonths = false)
        {
            int months = (toDate.Year - fromDate.Year) * 12 + toDate.Month - fromDate.Month;
            if (countPartialMonths)
                return months + 1;
            if (toDate.Day < fromDate.Day)
                months--;
            return months;
        }

        /// <summary>
        /// Age in complete years on the given date.
        /// </summary>
        public static int ComputeAge(DateTime birthDate, DateTime atDate)
        {
            int age = atDate.Year - birthDate.Year;
            if (atDate.Month < birthDate.Month || (atDate.Month == birthDate.Month && atDate.Day < birthDate.Day))
                age--;
            return age;
        }

        /// <summary>
        /// Minutes as decimal hours: 90 gives 1.5.
        /// </summary>
        public static decimal MinutesToHours(int minutes)
        {
            return minutes / 60m;
        }

        /// <summary>
        /// Minutes as hours with the minutes after the point: 90 gives 1.30.
        /// </summary>
        public static decimal MinutesToHours60(int minutes)
        {
            return minutes / 60 + (minutes % 60) / 100m;
        }

        /// <summary>
        /// The reverse of MinutesToHours60: 1.30 gives 90.
        /// </summary>
        public static int Hours60ToMinutes(decimal hours60)
        {
            int hours = (int)decimal.Truncate(hours60);
            int minutes = (int)decimal.Round((hours60 - hours) * 100m);
            return hours * 60 + minutes;
        }
    }
}
