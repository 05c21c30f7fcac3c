using System.Globalization;
using System.Xml.Linq;
using Zenrinia.Commons.Helpers;

namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// Stores lists of values as ";"-separated text and lists of dictionaries as XML, always in
    /// culture-independent form.
    /// </summary>
    public static class UtilSimpleSerializer
    {
        private const char SequenceSeparator = ';';
        private const char KeyValueSeparator = '=';

        public static readonly Func<string, long> LONG_VALUE_PARSER = s => long.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// "1;2;3" for the values 1, 2 and 3. Null values give null.
        /// </summary>
        public static string? ValuesToSequence2<T>(this IEnumerable<T>? values, Func<T, string>? converter = null)
        {
            if (values == null)
                return null;

            Func<T, string> toText = converter ?? (o => FormatHelper.GetInvariantString(o));
            return string.Join(SequenceSeparator, values.Select(toText));
        }

        /// <summary>
        /// Reads a sequence written by ValuesToSequence2. Null or blank text gives an empty list.
        /// </summary>
        public static List<T> ValuesFromSequence2<T>(this string? sequence, Func<string, T> parser, bool removeEmptyEntries = true)
        {
            if (string.IsNullOrWhiteSpace(sequence))
                return new List<T>();

            StringSplitOptions options = removeEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None;
            return sequence.Split(SequenceSeparator, options).Select(parser).ToList();
        }

        /// <summary>
        /// Writes the dictionaries as XML; each value is stored as invariant text.
        /// </summary>
        public static string DictionariesToXml<TValue>(IEnumerable<IDictionary<string, TValue>> dictionaries)
        {
            var root = new XElement("dictionaries",
                dictionaries.Select(dictionary => new XElement("dictionary",
                    dictionary.Select(entry => new XElement("value",
                        new XAttribute("key", entry.Key),
                        entry.Value is SimpleValue simpleValue ? simpleValue.Text : FormatHelper.GetInvariantString(entry.Value))))));
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Reads the XML written by DictionariesToXml. Null or blank text gives no dictionary.
        /// </summary>
        public static Dictionary<string, SimpleValue>[] DictionariesFromXml(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return [];
            XElement root = XElement.Parse(xml);
            return root.Elements("dictionary")
                .Select(dictionary => dictionary.Elements("value")
                    .ToDictionary(o => (string)o.Attribute("key")!, o => new SimpleValue(o.Value)))
                .ToArray();
        }

        /// <summary>
        /// "key=value;key=value". Keys and values must not hold ";" and keys must not hold "=".
        /// </summary>
        public static string DictionaryToSimpleString<TValue>(IDictionary<string, TValue> dictionary)
        {
            return string.Join(SequenceSeparator, dictionary.Select(o => o.Key + KeyValueSeparator +
                (o.Value is SimpleValue simpleValue ? simpleValue.Text : FormatHelper.GetInvariantString(o.Value))));
        }

        /// <summary>
        /// Reads the text written by DictionaryToSimpleString. Null or blank text gives an empty
        /// dictionary.
        /// </summary>
        public static Dictionary<string, SimpleValue> DictionaryFromSimpleString(string? text)
        {
            var result = new Dictionary<string, SimpleValue>();
            if (string.IsNullOrWhiteSpace(text))
                return result;

            foreach (string entry in text.Split(SequenceSeparator, StringSplitOptions.RemoveEmptyEntries))
            {
                int separatorIndex = entry.IndexOf(KeyValueSeparator);
                if (separatorIndex < 0)
                    result[entry] = new SimpleValue(string.Empty);
                else
                    result[entry.Substring(0, separatorIndex)] = new SimpleValue(entry.Substring(separatorIndex + 1));
            }
            return result;
        }

        /// <summary>
        /// Reads bands of times per week day, one "d|HHMM-HHMM;HHMM-HHMM" line per day (as kept in
        /// Employee2.PlanningExclusionBands). Blank text gives an empty dictionary.
        /// </summary>
        public static Dictionary<int, List<DateTimeRange>> DeserializeDaysTimeBands(string? text)
        {
            var result = new Dictionary<int, List<DateTimeRange>>();
            if (string.IsNullOrWhiteSpace(text))
                return result;

            foreach (string line in text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int day = int.Parse(line.Substring(0, 1), CultureInfo.InvariantCulture);
                result[day] = ValuesFromSequence2(line.Substring(2), band => new DateTimeRange(
                    new TimeSpan(int.Parse(band.Substring(0, 2), CultureInfo.InvariantCulture), int.Parse(band.Substring(2, 2), CultureInfo.InvariantCulture), 0),
                    new TimeSpan(int.Parse(band.Substring(5, 2), CultureInfo.InvariantCulture), int.Parse(band.Substring(7, 2), CultureInfo.InvariantCulture), 0)));
            }
            return result;
        }
    }
}
