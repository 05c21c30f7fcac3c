/*
 * One row of unauthorized overtime: the employee, the day and the decimal amount for that day.
 */
using System;

namespace Gallerio.Zenrinia.Data.Stats.OvertimeNotAuthorized
{
    public class OvertimeNotAuthorizedData
    {
        public long IdEmployee { get; set; }

        public DateTime DayDate { get; set; }

        public decimal OvertimeNotAuthorized { get; set; }
    }
}
