/*
 * Holds the criteria of the absent/present search form, with the date starting at today, the start
 * time at now, and the end time empty.
 */
using System;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Companies.AbsentsPresents
{

    public class AbsentPresentSearchModel
    {
        /// <summary>
        /// Starts at -1 instead of 0.
        /// </summary>
        public int ClockingSourceSelected { get; set; } = -1;
        public string ClockingTerminalCodeSelected { get; set; }

        public AbsentPresentSearchType SearchTypeSelected { get; set; }

        public DateTime? SearchDate { get; set; } = UtilDateTime.Today;

        public DateTime? SearchTimeStart { get; set; } = UtilDateTime.Now;

        public DateTime? SearchTimeEnd { get; set; }
    }

}
