/*
 * Filters for the results statistics: period, company, employees and five flags that choose result
 * categories. GetSelectedVoiceTypes maps the set flags to BaseVoiceType2 values.
 */
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.Data.Stats.Results
{
    public class GetResultsArgs
    {

        public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();
        public GetResultsArgs()
        {
            // Sets IdEmployees to an empty array, so the property is not null unless a caller
            // assigns null.
            IdEmployees = Array.Empty<long>();
        }

        public DateTimeRange Period { get; set; }
        public long IdCompany { get; set; }

        public bool PresenceResults { get; set; }

        public bool AbsenceResults { get; set; }

        public bool OvertimeResults { get; set; }

        public bool NumericResults { get; set; }

        public bool OtherResults { get; set; }

        /// <summary>
        /// Builds the list in a fixed order (presence, absence, overtime, numeric, other), whatever
        /// order the flags were set in. With AbsenceResults and NumericResults true it returns
        /// [Absence, Numeric], and with no flag set it returns an empty list.
        /// </summary>
        public List<BaseVoiceType2> GetSelectedVoiceTypes()
        {

            var result = new List<BaseVoiceType2>();
            if (PresenceResults)
            {
                result.Add(BaseVoiceType2.Presence);
            }
            if (AbsenceResults)
            {
                result.Add(BaseVoiceType2.Absence);
            }
            if (OvertimeResults)
            {
                result.Add(BaseVoiceType2.Overtime);
            }
            if (NumericResults)
            {
                result.Add(BaseVoiceType2.Numeric);
            }
            if (OtherResults)
            {
                result.Add(BaseVoiceType2.Other);
            }
            


            return result;
        }
    }
}
