/*
 * Holds the value of a base voice for one employee on one day, kept as a decimal count of minutes.
 */
using System;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class PrecompiledResult2 : BaseEntity
    {
        public DateTime DayDate { get; set; }

        public long IdEmployee { get; set; }

        public virtual Employee2 Employee { get; set; }

        public long IdBaseVoice { get; set; }

        public virtual BaseVoice2 BaseVoice { get; set; }

        public decimal ResultValue { get; set; }

        /// <summary>
        /// The decimal-to-int cast drops any fraction, so 45.9 reads as 45 minutes, and a value
        /// outside the int range throws OverflowException. SetMinutes likewise truncates
        /// TotalMinutes.
        /// </summary>
        public TimeSpan GetMinutes()
        {
            return TimeSpan.FromMinutes((int)this.ResultValue);
        }

        public void SetMinutes(TimeSpan minutes)
        {
            this.ResultValue = (int)minutes.TotalMinutes;
        }

        public override string ToString()
        {
            return $"IdBaseVoice: {IdBaseVoice} - min.{ResultValue}";
        }
    }
}
