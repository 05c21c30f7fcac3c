/*
 * Keeps a named parameter whose value is stored as one invariant-format string. The As* readers
 * return the caller's default while Value is exactly empty and otherwise parse it through
 * FormatHelper; SetValue and SetValueDictionary write it back in the same way. Names can carry a
 * scope prefix such as a company key, built by the static prefix helpers and read back by
 * GetCompanyIdFromKeyPrefix.
 */
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Helpers;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class Param2 : BaseEntity
    {
        #region Constructors and parameters

        public Param2()
        {
            Name = string.Empty;
            Value = string.Empty;
        }

        #endregion Constructors and parameters

        #region Properties

        public string Name { get; set; }
        public string Value { get; set; }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Without a default, the fallback is UtilDateTime.ZeroDateTime; a non-empty Value replaces
        /// it with the parsed date.
        /// </summary>
        public DateTime AsDateTime(DateTime? defaultValue)
        {
            DateTime result = UtilDateTime.ZeroDateTime;
            if (defaultValue.HasValue)
            {
                result = defaultValue.Value;
            }

            if (!IsEmpty())
            {
                result = FormatHelper.DateTimeFromInvariantString(Value);
            }

            return result;
        }

        /// <summary>
        /// Devuelve el valor de Value como string
        /// </summary>
        /// <returns></returns>
        public string AsString(string defaultValue = "")
        {
            string result = defaultValue;

            if (!IsEmpty())
            {
                result = Value;
            }

            return result;
        }

        public bool AsBool(bool defaultValue = false)
        {
            bool result = defaultValue;

            if (!IsEmpty())
            {
                result = FormatHelper.BoolFromInvariantString(Value);
            }

            return result;
        }

        public decimal AsDecimal(decimal defaultValue = 0)
        {
            decimal result = defaultValue;

            if (!IsEmpty())
            {
                result = FormatHelper.DecimalFromInvariantString(Value);
            }

            return result;
        }

        public int AsInt(int defaultValue = 0)
        {
            int result = defaultValue;

            if (!IsEmpty())
            {
                result = FormatHelper.IntFromInvariantString(Value);
            }

            return result;
        }

        public long AsLong(long defaultValue = 0)
        {
            long result = defaultValue;

            if (!IsEmpty())
            {
                result = FormatHelper.LongFromInvariantString(Value);
            }

            return result;
        }

        /// <summary>
        /// Reads Value through AsString. When it holds text, returns the first dictionary of the
        /// XML, which is the single one that SetValueDictionary writes; a blank value gives a new
        /// empty dictionary.
        /// </summary>
        public IDictionary<string, SimpleValue> AsDictionary()
        {
            string v = AsString();
            if (string.IsNullOrWhiteSpace(v))
            {
                return new Dictionary<string, SimpleValue>();
            }

            var dictionaries = UtilSimpleSerializer.DictionariesFromXml(v);
            return dictionaries[0]; //Sólo tiene uno
        }

        public void SetValue(object value)
        {
            Value = FormatHelper.GetInvariantString(value);
        }

        /// <summary>
        /// Pone el valor del parámetro al Xml serializado del Dictionary
        /// </summary>
        /// <param name="dic"></param>
        public void SetValueDictionary(Dictionary<string, object> dic)
        {
            // The dictionary is wrapped in a one-element array so AsDictionary can read it back at
            // index 0.
            string v = UtilSimpleSerializer.DictionariesToXml(new Dictionary<string, object>[] { dic });

            SetValue(v);
        }

        /// <summary>
        /// Indica si el parámetro está vacío
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // Only an exact empty string counts here: a null or whitespace Value is treated as set
            // and handed to the parsers.
            return Value == string.Empty;
        }

        #endregion Métodos públicos

        #region Métodos estáticos

        /// <summary>
        /// Devuelve el id empresa correspondiente al prefijo del parámetro.
        /// Importante: Asume que Name contiene el prefijo de código de empresa : C000001@, el cual está en las posiciones 1 a 6
        /// Ejemplo: "C000001@Param"
        /// </summary>
        /// <returns></returns>
        public long GetCompanyIdFromKeyPrefix()
        {
            // The round trip with GetCompanyKeyPrefix holds for ids from 0 to 999999, since the
            // prefix pads to at least six digits and this reads exactly six.
            return long.Parse(Name.Substring(1, 6));
        }

        /// <summary>
        /// Ajusta Name con el prefijo de clave de empresa a partir de parameterName.
        /// </summary>
        /// <param name="idCompany"></param>
        /// <param name="parameterName"></param>
        public void SetNameWithCompanyKeyPrefix(long idCompany, string parameterName)
        {
            // For company 42 and "Lang", Name becomes "C000042@Lang".
            Name = GetCompanyKeyPrefix(idCompany) + parameterName;
        }

        /// <summary>
        /// User 7 gives "U000007@".
        /// </summary>
        public static string GetUserKeyPrefix(long idUser)
        {
            return string.Format("U{0:000000}@", idUser);
        }

        public static string GetCompanyKeyPrefix(long idCompany)
        {
            return string.Format("C{0:000000}@", idCompany);
        }

        public static string GetDomainKeyPrefix(long idDomain)
        {
            // Uses the same padded layout as the other prefixes: domain 3 gives "D000003@".
            return $"D{idDomain:000000}@";
        }

        #endregion Métodos estáticos
    }
}
