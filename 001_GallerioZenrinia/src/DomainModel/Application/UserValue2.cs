/*
 * Stores a string key-value pair, with typed readers and writers over the Value string. Each As*
 * reader returns its default when Value is null, empty or whitespace. Otherwise it parses Value
 * with the matching invariant-culture FormatHelper method. SetValue writes through
 * FormatHelper.GetInvariantString so the readers can parse it back. AsDictionary and
 * SetValueDictionary store one dictionary as XML through UtilSimpleSerializer. The static helpers
 * build key prefixes and a storage key.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Helpers;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// A key-value pair per user and/or company.
    /// Keys can be marked as private or public. User keys are private (the user can view/modify and those of companies linked to its assigned external employees)
    /// </summary>
    public class UserValue2 : BaseEntity
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UserValue2()
        {
            this.Key = String.Empty;
            this.Value = String.Empty;
        }

        public string Key { get; set; }        
        public string Value { get; set; }

        public DateTime AsDateTime(DateTime? defaultValue)
        {
            // Starts from the zero date, so a call with a null defaultValue on an empty Value
            // returns UtilDateTime.ZeroDateTime.
            DateTime value = UtilDateTime.ZeroDateTime;
            if (defaultValue.HasValue)
                value = defaultValue.Value;

            if (!IsEmpty())
            {
                // A non-empty Value always replaces the default; the default never applies when
                // parsing is attempted.
                value = FormatHelper.DateTimeFromInvariantString(this.Value);
            }

            return value;
        }
        
        public string AsString(string defaultValue = "")
        {            
            string value = defaultValue;

            if (!IsEmpty())
            {
                // Returns Value exactly as stored; it is not trimmed.
                value = this.Value;
            }
            
            return value;
        }
        
        public bool AsBool(bool defaultValue = false)
        {
            var value = defaultValue;

            if (!IsEmpty())
            {
                value = FormatHelper.BoolFromInvariantString(this.Value);
            }

            return value;
        }

        public decimal AsDecimal(decimal defaultValue = 0)
        {
            decimal value = defaultValue;
            
            if (!IsEmpty())
            {
                value = FormatHelper.DecimalFromInvariantString(this.Value);
            }

            return value;
        }

        public int AsInt(int defaultValue = 0)
        {
            int value = defaultValue;
            
            if (!IsEmpty())
            {
                value = FormatHelper.IntFromInvariantString(this.Value);
            }

            return value;
        }

        public long AsLong(long defaultValue = 0)
        {
            long value = defaultValue;
            
            if (!IsEmpty())
            {
                value = FormatHelper.LongFromInvariantString(this.Value);
            }

            return value;
        }

        public IDictionary<string, SimpleValue> AsDictionary()
        {
            var strValue = this.AsString();
            if (string.IsNullOrWhiteSpace(strValue))
                return new Dictionary<string, SimpleValue>();

            // Takes only the first dictionary from the XML, matching SetValueDictionary, which
            // always writes a one-element array.
            return UtilSimpleSerializer.DictionariesFromXml(strValue)[0];
        }

        /// <summary>
        /// Convert to string 
        /// </summary>
        /// <param name="value">How to do the conversion is determined by the value type, DateTime, Decimal, Int, Long)</param>
        public void SetValue(object value)
        {
            this.Value = FormatHelper.GetInvariantString(value);
        }

        public void SetValueDictionary(Dictionary<string, object> dic)
        {
            // Wraps the single dictionary in an array because the serializer works on a sequence
            // of dictionaries.
            var value = UtilSimpleSerializer.DictionariesToXml(new [] { dic });
            SetValue(value);
        }

        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(this.Value);
        }

        public static string GetUserKeyPrefix(long idUser)
        {
            // Pads the id to at least six digits. Id 42 gives "U000042@"; id 1234567 gives
            // "U1234567@".
            return string.Format("U{0:000000}@", idUser);
        }

        public static string GetCompanyKeyPrefix(long idCompany)
        {
            // Same format as the user prefix with "C": company 42 gives "C000042@".
            return string.Format("C{0:000000}@", idCompany);
        }

        public static string GetDomainKeyPrefix(long idDomain)
        {
            // Same format with "D": domain 42 gives "D000042@".
            return string.Format("D{0:000000}@", idDomain);
        }

        public static string GetJobEntriesMonthlyNoteKeyStorage(int year, int month, long idEmployee)
        {
            // The employee id comes first even though it is the last parameter, and numbers are
            // not padded. Employee 7 in month 3 produces a key ending in "-3", not "-03".
            return String.Format("JobEntries-{0}-{1}-{2}", idEmployee, year, month);
        }
    }
}
