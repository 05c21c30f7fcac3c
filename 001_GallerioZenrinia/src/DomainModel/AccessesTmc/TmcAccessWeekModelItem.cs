/*
 * Describes one time window of an access week model. The boolean flags give the weekdays and
 * holidays it applies on. FromTime and ToTime start at UtilDateTime.ZeroDateTime.
 */
using System;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.AccessesTmc
{
    public class TmcAccessWeekModelItem : BaseEntity
    {
        public long IdTmcAccessWeekModel { get; set; }
        public virtual TmcAccessWeekModel TmcAccessWeekModel { get; set; }

        // Day(s) of application
        public bool OnMonday { get; set; }
        public bool OnTuesday { get; set; }
        public bool OnWednesday { get; set; }
        public bool OnThursday { get; set; }
        public bool OnFriday { get; set; }
        public bool OnSaturday { get; set; }
        public bool OnSunday { get; set; }
        public bool OnHoliday { get; set; }

        /// <summary>
        /// Both ends are full DateTime values.
        /// </summary>
        public DateTime FromTime { get; set; } = UtilDateTime.ZeroDateTime;
        public DateTime ToTime { get; set; } = UtilDateTime.ZeroDateTime;
    }
}
