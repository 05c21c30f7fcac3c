using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

namespace Gallerio.Zenrinia.Util
{
    public static class UtilLocalization
    {
        /// <summary>
        /// Dictionary to save translation of every Enum used in presentation to avoid repetitive and useless use of reflection.
        /// </summary>       
        private static readonly Dictionary<Type, Dictionary<object, string>> _dicEnumTranslations = new Dictionary<Type, Dictionary<object, string>>();

        /// <summary>
        /// Every Enum type in the application having a different languages repository in ApplicationStrings resource has been called as is,
        /// but for multi employer company OEM versions. User of these environments can have their custom labels. Just add a '2' at the end of the original
        /// enum name.
        /// </summary>
        public static string GetEnumLabel<TEnum>(TEnum value)
        {
            Dictionary<object, string> dicReferenceList = GetEnumTranslations(value.GetType());
            // A value with no entry, such as an undefined number, falls back to its ToString()
            // text.
            if (!dicReferenceList.ContainsKey(value))
                return value.ToString();
            else
                return dicReferenceList[value];
        }

        public static string GetEnumTranslationKey<TEnum>(TEnum value)
        {
            return typeof(TEnum).Name.ToString() + "_" + value.ToString();
        }

        private static Dictionary<object, string> GetEnumTranslations(Type enumType)
        {
            // Translations are built once per enum type, on the first request, and reused after
            // that.
            lock (_dicEnumTranslations)
            {
                if (!_dicEnumTranslations.ContainsKey(enumType))
                {
                    Dictionary<object, string> dicTranslations = BuildEnumTranslations(enumType);
                    _dicEnumTranslations.Add(enumType, dicTranslations);
                }
                return _dicEnumTranslations[enumType];
            }

        }

        private static Dictionary<object, string> BuildEnumTranslations(Type enumType)
        {
            //initialize dictionary
            Dictionary<object, string> items = new Dictionary<object, string>();

            //get enum name
            string enumTypeName = enumType.Name.ToString();

            //remove the trailing '2' from the enum name (for multi employer company OEM versions)
            if (enumTypeName.EndsWith("2"))
                enumTypeName = enumTypeName[0..^1];

            //for each value inside enum
            Array arrValues = Enum.GetValues(enumType);
            foreach (object item in arrValues)
            {
                //get corresponding translation key (enumName + '_' + enumValue)
                string key = enumTypeName + "_" + item.ToString();
                //get translation 
                string value = ApplicationStrings.ResourceManager.GetString(key) ?? item.ToString();

                //add in dictionary
                items.Add(item, value);
            }

            return items;
        }


        public static string GetMonthName(int month)
        {
            // The year and day only make a valid date for formatting. A month outside 1..12 makes
            // the DateTime constructor throw ArgumentOutOfRangeException. Names follow the current
            // culture.
            DateTime refDate = new DateTime(2000, month, 1);
            return refDate.ToString("MMMM");
        }

        public static Dictionary<int, string> GetMonths(bool capitalizeFirst = false)
        {
            var months = new Dictionary<int, string>();
            DateTime sampleDate = new DateTime(2000, 1, 1);
            for (int n = 0; n < 12; n++)
            {

                string month = sampleDate.AddMonths(n).ToString("MMMM");
                if (capitalizeFirst)
                {
                    // Only the first character is upper-cased, using the current culture.
                    month = string.Concat(month[..1].ToUpper(), month.AsSpan(1));
                }
                // Keys run from 1 to 12, the same as DateTime.Month.
                months.Add(n + 1, month);
            }
            return months;
        }

        public static Dictionary<int, string> GetWeekDays()
        {
            var dayOfWeek = new Dictionary<int, string>();
            // 3 January 2000 fell on a Monday, so index 0 is Monday and index 6 is Sunday.
            DateTime sampleDate = new DateTime(2000, 1, 3);
            for (int n = 0; n < 7; n++)
                dayOfWeek.Add(n, sampleDate.AddDays(n).ToString("dddd"));
            return dayOfWeek;
        }

        public static Dictionary<DayOfWeek, string> GetDaysOfWeek()
        {
            return GetWeekDays().ToDictionary(x =>
            {
                // GetWeekDays numbers days from Monday, while DayOfWeek numbers them from Sunday =
                // 0, so a plain cast would shift every day by one. For example, key 0 becomes
                // DayOfWeek.Monday, not Sunday.
                return x.Key switch
                {
                    0 => DayOfWeek.Monday,
                    1 => DayOfWeek.Tuesday,
                    2 => DayOfWeek.Wednesday,
                    3 => DayOfWeek.Thursday,
                    4 => DayOfWeek.Friday,
                    5 => DayOfWeek.Saturday,
                    6 => DayOfWeek.Sunday,
                    _ => throw new InvalidOperationException(),
                };
            }, x => x.Value);
        }
    }

}
