using System.Globalization;

namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// Texts of dates, times and sizes in the current culture.
    /// </summary>
    public static class UtilFormat
    {
        /// <summary>
        /// Hours and minutes, hours without leading zero and counted past 24: 1:05, 26:30.
        /// </summary>
        public static string Time(TimeSpan time)
        {
            return FormatTime(time, "0");
        }

        /// <summary>
        /// Hours and minutes with two-digit hours, counted past 24: 01:05, 26:30.
        /// </summary>
        public static string TimeFull(this TimeSpan time)
        {
            return FormatTime(time, "00");
        }

        private static string FormatTime(TimeSpan time, string hoursFormat)
        {
            string sign = time < TimeSpan.Zero ? "-" : string.Empty;
            TimeSpan value = time.Duration();
            return sign + ((int)value.TotalHours).ToString(hoursFormat, CultureInfo.InvariantCulture) + ":" + value.Minutes.ToString("00", CultureInfo.InvariantCulture);
        }

        public static string MinutesToTime(int minutes)
        {
            return Time(TimeSpan.FromMinutes(minutes));
        }

        public static string MinutesToTimeFull(int minutes)
        {
            return TimeFull(TimeSpan.FromMinutes(minutes));
        }

        /// <summary>
        /// Minutes as hours with the minutes after the decimal separator: 90 gives "1.30". Whole
        /// hours drop the minutes ("2") unless alwaysShowMinutes is set ("2.00").
        /// </summary>
        public static string MinutesToHours60(int minutes, bool alwaysShowMinutes = false)
        {
            string sign = minutes < 0 ? "-" : string.Empty;
            int value = Math.Abs(minutes);
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (value % 60 == 0 && !alwaysShowMinutes)
                return sign + (value / 60).ToString(CultureInfo.CurrentCulture);
            return sign + (value / 60).ToString(CultureInfo.CurrentCulture) + separator + (value % 60).ToString("00", CultureInfo.CurrentCulture);
        }

        public static string Date(DateTime date)
        {
            return date.ToString("d", CultureInfo.CurrentCulture);
        }

        public static string DateWithTime(DateTime date)
        {
            return date.ToString("d", CultureInfo.CurrentCulture) + " " + date.ToString("t", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Start and end times of day: "08:00-12:30".
        /// </summary>
        public static string TimeInterval(DateTime start, DateTime end)
        {
            return TimeFull(start.TimeOfDay) + "-" + TimeFull(end.TimeOfDay);
        }

        /// <summary>
        /// Two dates when both fall at midnight, otherwise two dates with times.
        /// </summary>
        public static string RangeToDateOrDateTimes(DateTime from, DateTime to)
        {
            if (from.TimeOfDay == TimeSpan.Zero && to.TimeOfDay == TimeSpan.Zero)
                return Date(from) + " - " + Date(to);
            return DateWithTime(from) + " - " + DateWithTime(to);
        }

        /// <summary>
        /// Reads a date written as yyyyMMdd.
        /// </summary>
        public static DateTime DateFromYYYYMMDD(string value)
        {
            return DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        public static string ToUpperFirst(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return char.ToUpper(text[0], CultureInfo.CurrentCulture) + text.Substring(1);
        }

        public static string ToLowerFirst(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return char.ToLower(text[0], CultureInfo.CurrentCulture) + text.Substring(1);
        }

        /// <summary>
        /// A byte count in the largest fitting unit (bytes, KB, MB, GB, 1024 each): whole units when
        /// rounded, one decimal otherwise.
        /// </summary>
        public static string BinarySizeDescription(long bytes, bool rounded = true)
        {
            string[] units = { "bytes", "KB", "MB", "GB", "TB" };
            decimal value = bytes;
            int unit = 0;
            while (Math.Abs(value) >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            string number = unit == 0 || rounded
                ? decimal.Round(value, 0, MidpointRounding.AwayFromZero).ToString("#,##0", CultureInfo.CurrentCulture)
                : value.ToString("#,##0.0", CultureInfo.CurrentCulture);
            return number + " " + units[unit];
        }
    }
}
