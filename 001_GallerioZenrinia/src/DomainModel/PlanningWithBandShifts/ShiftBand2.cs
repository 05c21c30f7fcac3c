/*
 * Defines an admissible time band for a shift by code, start time and end time, optionally linked
 * to a timetable.
 */
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts
{
    /// <summary>
    /// Banda di ammissibilità per un turno di lavoro.
    /// </summary>
    public class ShiftBand2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdCompany { get; set; }
        public String Code { get; set; } = String.Empty;
        public DateTime StartTime { get; set; } = UtilDateTime.ZeroDateTime;
        public DateTime EndTime { get; set; } = UtilDateTime.ZeroDateTime;
        public long? IdTimetable { get; set; }

        /// <summary>
        /// When start is not after end, end minus start is the duration. Otherwise the band crosses
        /// midnight, and end is moved one day forward. For example, 22:00 to 06:00 on the same date
        /// gives 8 hours.
        /// </summary>
        public TimeSpan GetDuration()
        {
            return StartTime <= EndTime
               ? EndTime.Subtract(StartTime)
               : EndTime.AddDays(1).Subtract(StartTime);
        }

        public override String GetEntityDescription()
        {
            return Code + " " + UtilFormat.TimeInterval(StartTime, EndTime);
        }
    }
}
