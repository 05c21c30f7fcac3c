using System.Collections.Generic;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
    /// <summary>
    /// The settings kept in Company2.EmployeeRequestsAcceptanceTimes, read from and written back to
    /// that text as a simple "key=value" list.
    /// </summary>
    public class EmployeeRequestsAcceptanceTimes
    {
        public EmployeeRequestsAcceptanceTimes(string serialized)
        {
            Values = UtilSimpleSerializer.DictionaryFromSimpleString(serialized);
        }

        public Dictionary<string, SimpleValue> Values { get; }

        public string Serialize()
        {
            return UtilSimpleSerializer.DictionaryToSimpleString(Values);
        }
    }
}
