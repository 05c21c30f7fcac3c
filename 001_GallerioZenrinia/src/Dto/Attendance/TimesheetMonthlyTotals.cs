/*
 * Holds per-voice monthly totals, split into partial-week and full-week lists, together with the
 * start and end date of each week.
 */
using System;
using System.Collections.Generic;

namespace Gallerio.Zenrinia.Dto.Attendance
{
    public class TimesheetMonthlyTotals
    {
        public List<TimesheetMonthlyVoiceTotals> TotalsPartialWeeks { get; set; } = new List<TimesheetMonthlyVoiceTotals>();
        public List<TimesheetMonthlyVoiceTotals> TotalsFullWeeks { get; set; } = new List<TimesheetMonthlyVoiceTotals>();
        public List<(DateTime dateFrom, DateTime dateTo)> WeeksStartEndDates { get; set; } = new List<(DateTime dateFrom, DateTime dateTo)>();
    }
    public class TimesheetMonthlyVoiceTotals
    {
        public long IdBaseVoice { get; set; }
        public decimal Total { get; set; }
        public decimal TotalWeek1 { get; set; }
        public decimal TotalWeek2 { get; set; }
        public decimal TotalWeek3 { get; set; }
        public decimal TotalWeek4 { get; set; }
        public decimal TotalWeek5 { get; set; }

        /// <summary>
        /// Adds only to Total; the week columns are filled separately through Add, so a caller that
        /// wants both must call both.
        /// </summary>
        public void AddToTotal(decimal value)
        {
            this.Total += value;
        }
        /// <summary>
        /// Week is zero-based: 0 feeds TotalWeek1 and 4 feeds TotalWeek5. Any other index, such as
        /// 5 or -1, matches no case and is ignored without error.
        /// </summary>
        public void Add(int week, decimal value)
        {
            switch (week)
            {
                case 0: this.TotalWeek1 += value; break;
                case 1: this.TotalWeek2 += value; break;
                case 2: this.TotalWeek3 += value; break;
                case 3: this.TotalWeek4 += value; break;
                case 4: this.TotalWeek5 += value; break;
            }
        }
    }
}
