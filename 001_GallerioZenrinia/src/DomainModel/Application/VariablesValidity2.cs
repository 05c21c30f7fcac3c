/*
 * Marks the date from which a set of variable values applies. ValidFrom always drops the time of
 * day on both get and set, and a new instance starts at today's date.
 * ExtractApplicableValidityDate picks, from a set of validity start dates, the one in force on a
 * given day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class VariablesValidity2 : BaseEntity
    {
        /// <summary>
        /// Backing field so the setter can strip the time before storing.
        /// </summary>
        private DateTime _validFrom;
        
        public VariablesValidity2()
        {
            _validFrom = UtilDateTime.Now.Date;
        }
        
        public long IdDomain { get; set; }
        public long IdCompaniesGroup { get; set; }
        
        /// <summary>
        /// Hour is always saved as 00:00:00
        /// </summary>
        public DateTime ValidFrom
        {
            get => _validFrom.Date;
            set => _validFrom = value.Date;
        }

        public override string ToString()
        {
            return $"[{Id}] - {ValidFrom:yyyy-MM-dd}";
        }

        /// <summary>
        /// Returns the latest start date that is not after dayDate. With starts on days 1, 10 and
        /// 20 of a month and dayDate on day 15, it returns day 10. An empty collection, or one
        /// where every start is after dayDate, returns null. Comparison uses full DateTime values.
        /// </summary>
        public static DateTime? ExtractApplicableValidityDate(ICollection<DateTime> validitiesValidFromDate, DateTime dayDate)
        {
            if (validitiesValidFromDate.Count == 0)
            {
                return null;
            }

            var ret = validitiesValidFromDate
                .Where(o => o <= dayDate) // the validity is previous or exactly the day. This value will be applied
                .OrderByDescending(o => o) // most recent first
                .Select(o => o).ToList();


            if (ret.Count == 0)
            {
                return null;
            }

            // The list is sorted newest first, so the first element is the applicable validity.
            return ret[0];
        }
    }
}
