/*
 * Stores one value that a computation step produced for a voice, kept as a decimal count of
 * minutes.
 */
using System;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class ComputationResult2 : BaseEntity
    {
        public long IdComputationStep { get; set; }

        public virtual ComputationStep2 ComputationStep { get; set; }

        public long IdVoice { get; set; }

        public virtual BaseVoice2 Voice { get; set; }

        public decimal ResultValue { get; set; }

        /// <summary>
        /// The decimal-to-int cast drops the fraction, so 90.7 becomes 90 minutes. SetMinutes
        /// truncates TotalMinutes the same way, so 1 min 30 s is stored as 1.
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
            return $"Id Voice: {IdVoice} - min.{ResultValue}";
        }
    }
}
