using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;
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

        /// <summary>
        /// How long before now a request of the given type may start, and how long after now it may
        /// end. Kept in whole minutes under "{type}_BackwardsStartTime" and "{type}_ForwardsEndTime";
        /// a time not set is zero.
        /// </summary>
        public (TimeSpan BackwardsStartTime, TimeSpan ForwardsEndTime) GetAcceptanceTimesByRequestType(EmployeeRequestType2 requestType)
        {
            return (GetMinutes(requestType + "_BackwardsStartTime"), GetMinutes(requestType + "_ForwardsEndTime"));
        }

        public void SetAcceptanceTimesByRequestType(EmployeeRequestType2 requestType, TimeSpan backwardsStartTime, TimeSpan forwardsEndTime)
        {
            Values[requestType + "_BackwardsStartTime"] = new SimpleValue((int)backwardsStartTime.TotalMinutes);
            Values[requestType + "_ForwardsEndTime"] = new SimpleValue((int)forwardsEndTime.TotalMinutes);
        }

        private TimeSpan GetMinutes(string key)
        {
            if (!Values.TryGetValue(key, out SimpleValue? value) || string.IsNullOrEmpty(value.Text))
                return TimeSpan.Zero;
            return TimeSpan.FromMinutes(value.AsInt());
        }
    }
}
