/*
 * Describes one item of a shift model: a from-to time on a weekday for a planning unit position.
 * The item can be tied to an employee and restricted by holiday, pre-holiday or working-day flags.
 */
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Planning
{
    /// <summary>
    /// Item di un modello di turno.
    /// </summary>
    public class ShiftModelItem2 : BaseEntity
    {
        public ShiftModelItem2()
        {
            this.FromTime = UtilDateTime.ZeroDateTime;
            this.ToTime = UtilDateTime.ZeroDateTime;
        }

        public long IdDomain { get; set; }
        public long IdShiftModel { get; set; }
        public long IdPlanningUnitPosition { get; set; }
        public long? IdEmployee { get; set; }
        public DateTime FromTime { get; set; }
        public DateTime ToTime { get; set; }
        public int WeekDay { get; set; }
        public bool RestrictToHolidays { get; set; }
        public bool RestrictToBeforeHolidays { get; set; }
        public bool RestrictToWorkingDays { get; set; }

        /// <summary>
        /// Only the time-of-day parts are compared, so both times at midnight count as an empty
        /// interval whatever their dates.
        /// </summary>
        public bool IsEmptyInterval()
        {
            if (this.FromTime.TimeOfDay == TimeSpan.Zero && this.ToTime.TimeOfDay == TimeSpan.Zero)
            {
                return true;
            }
            return false;
        }
    }
}
