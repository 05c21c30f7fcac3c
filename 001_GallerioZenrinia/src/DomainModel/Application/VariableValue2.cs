/*
 * Holds a variable's value for one validity period as a string. The value is read and written as a
 * decimal in invariant culture.
 */
using System;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
using System.Globalization;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class VariableValue2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdVariable { get; set; }
        public virtual Variable2 Variable { get; set; }
        
        public long IdVariablesValidity { get; set; }
        public virtual VariablesValidity2 VariablesValidity { get; set; }
        
        public string Value { get; set; }

        public decimal GetValueAsDecimal()
        {
            decimal decimalVal = 0;

            if (!string.IsNullOrWhiteSpace(Value))
            {
                // NumberStyles.Number accepts a sign, a "." decimal point and "," group
                // separators, so "1,234.5" gives 1234.5. On failure TryParse sets the value to 0,
                // so text that cannot be parsed reads as 0.
                Decimal.TryParse(Value,  NumberStyles.Number, CultureInfo.InvariantCulture, out decimalVal);
            }

            return decimalVal;
        }

        public void SetValue(decimal value)
        {
            // Writes with "." and no group separators. 12.50m is stored as "12.50", which
            // GetValueAsDecimal reads back unchanged.
            Value = value.ToString(CultureInfo.InvariantCulture.NumberFormat);
        }

        public override string ToString()
        {
            return $"[{Id}] - '{Value}'";
        }
    }
}
