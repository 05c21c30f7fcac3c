/*
 * One result row: the employee, the day, the base voice id and its time in minutes as a decimal.
 */
using System;

namespace Gallerio.Zenrinia.Data.Stats.Results
{
    public class ResultData
    {
        public long IdEmployee { get; set; }
        public DateTime DayDate { get; set; }
        public long IdBaseVoice { get; set; }
        public decimal TimeMinutes { get; set; }
    }
}
