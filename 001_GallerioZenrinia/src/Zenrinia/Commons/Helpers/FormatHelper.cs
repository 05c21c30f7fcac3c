/*
 * Converts values to culture-independent strings and parses such strings back, so the text does
 * not depend on the machine's locale. The Get method and the From methods are meant as pairs:
 * dates use a fixed pattern, booleans lowercase words and numbers invariant formatting.
 */
using System.Globalization;

namespace Zenrinia.Commons.Helpers
{
    /// <summary>
    /// Writes values as culture-independent text and reads them back.
    /// </summary>
    public static class FormatHelper
    {
        /// <summary>
        /// Precision stops at whole seconds with no zone marker, so milliseconds and DateTimeKind
        /// are lost on a round trip.
        /// </summary>
        private const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss";

        public static string GetInvariantString(object? value)
        {
            switch (value)
            {
                case null:
                    return string.Empty;
                // This case must come before IFormattable, because DateTime is IFormattable and
                // would otherwise get its general format.
                case DateTime dateTime:
                    return dateTime.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
                case bool boolean:
                    // Written in lowercase because bool.ToString gives "True" or "False".
                    return boolean ? "true" : "false";
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString() ?? string.Empty;
            }
        }

        public static DateTime DateTimeFromInvariantString(string value)
        {
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads "true"/"false" (any case) and also "1"/"0".
        /// </summary>
        public static bool BoolFromInvariantString(string value)
        {
            // Trimming first lets " 1 " and " 0 " match as well.
            string text = value.Trim();
            if (text == "1")
                return true;
            if (text == "0")
                return false;
            return bool.Parse(text);
        }

        public static decimal DecimalFromInvariantString(string value)
        {
            // NumberStyles.Number accepts a sign, '.' as the decimal point and ',' as a group
            // separator, but not exponents.
            return decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public static int IntFromInvariantString(string value)
        {
            return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static long LongFromInvariantString(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
