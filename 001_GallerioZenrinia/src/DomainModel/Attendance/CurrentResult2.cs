/*
 * Holds the current value of a voice for a working day and points at the ComputationResult2 it
 * came from. The minutes helpers truncate in the same way as ComputationResult2, and SortResults
 * orders a set of results for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class CurrentResult2 : BaseEntity
    {
        public long IdWorkingDay { get; set; }

        public virtual WorkingDay2 WorkingDay { get; set; }

        public long IdComputationResult { get; set; }

        public virtual ComputationResult2 ComputationResult { get; set; }

        public long IdVoice { get; set; }

        public virtual BaseVoice2 Voice { get; set; }

        public decimal ResultValue { get; set; }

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

        /// <summary>
        /// Sorts by the voice's type order, then by voice code. Every IdVoice must be a key in
        /// baseVoices, or the indexer throws KeyNotFoundException. ToArray runs the sort at call
        /// time instead of deferring it. OrderBy is stable, so ties keep their input order.
        /// </summary>
        public static IEnumerable<CurrentResult2> SortResults(IEnumerable<CurrentResult2> results, Dictionary<long, BaseVoice2> baseVoices)
        {
            return results
                .OrderBy(o => baseVoices[o.IdVoice].GetVoiceTypeOrder())
                .ThenBy(o => baseVoices[o.IdVoice].Code)
                .ToArray();
        }
    }
}
