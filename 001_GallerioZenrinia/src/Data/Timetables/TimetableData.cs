/*
 * Holds the thirteen child collections of a timetable (intervals, roundings, clocking models,
 * voices, pauses) so they can be loaded, copied and saved as one unit. PopulateFromTimetable
 * copies collections of a Timetable2 into arrays. PrepareForCopy gives every element a distinct
 * negative Id from one shared counter and clears IdTimetable. ApplyIdTimetable stamps one
 * timetable id on every element, and PrepareForSave turns any negative Id back into 0.
 */
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Gallerio.Zenrinia.Data.Timetables
{
    public class TimetableData
    {
        /// <summary>
        /// Every collection starts as an empty sequence, so the loops below run zero times instead
        /// of failing when a collection was never set.
        /// </summary>
        public IEnumerable<DayInterval2> DayIntervals { get; set; } = Enumerable.Empty<DayInterval2>();
        public IEnumerable<ElasticityInterval2> ElasticityIntervals { get; set; } = Enumerable.Empty<ElasticityInterval2>();
        public IEnumerable<OvertimeRoundingIntervalBand2> OvertimeRoundingIntervalBands { get; set; } = Enumerable.Empty<OvertimeRoundingIntervalBand2>();
        public IEnumerable<DailyTotalTimeInterval2> DailyTotalTimeIntervals { get; set; } = Enumerable.Empty<DailyTotalTimeInterval2>();
        public IEnumerable<DayRoundingInterval2> DayRoundingIntervals { get; set; } = Enumerable.Empty<DayRoundingInterval2>();
        public IEnumerable<OvertimeRoundingInterval2> OvertimeRoundingIntervals { get; set; } = Enumerable.Empty<OvertimeRoundingInterval2>();
        public IEnumerable<ClockingModel2> ClockingModels { get; set; } = Enumerable.Empty<ClockingModel2>();
        public IEnumerable<ClockingRoundingInterval2> ClockingRoundingIntervals { get; set; } = Enumerable.Empty<ClockingRoundingInterval2>();
        public IEnumerable<ExemptsAutomaticVoice2> ExemptsAutomaticVoices { get; set; } = Enumerable.Empty<ExemptsAutomaticVoice2>();
        public IEnumerable<AutomaticVoice2> AutomaticVoices { get; set; } = Enumerable.Empty<AutomaticVoice2>();
        public IEnumerable<AbsenceAutoCompensationVoice2> AbsenceAutoCompensationVoices { get; set; } = Enumerable.Empty<AbsenceAutoCompensationVoice2>();
        public IEnumerable<TimePause2> TimePauses { get; set; } = Enumerable.Empty<TimePause2>();
        public IEnumerable<CounterVoice2> CounterVoices { get; set; } = Enumerable.Empty<CounterVoice2>();

        /// <summary>
        /// Shared by all thirteen collections and never reset. It starts at 0, so Ids are handed
        /// out as -1, -2, -3 across the whole instance, and a second PrepareForCopy continues below
        /// the last value.
        /// </summary>
        private long _lastIdAssigned;

        /// <summary>
        /// Decrements before returning, so 0 is never handed out and each call returns a value one
        /// lower than the one before.
        /// </summary>
        private long GetNewId()
        {
            _lastIdAssigned--;
            return _lastIdAssigned;
        }

        /// <summary>
        /// Sets the same IdTimetable on every element of all thirteen collections. ToArray is used
        /// because Array.ForEach takes an array; the lambda changes the element objects, not the
        /// array.
        /// </summary>
        public void ApplyIdTimetable(long idTimetable)
        {
            Array.ForEach(DayIntervals.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(ElasticityIntervals.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(OvertimeRoundingIntervalBands.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(DailyTotalTimeIntervals.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(DayRoundingIntervals.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(OvertimeRoundingIntervals.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(ClockingModels.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(ClockingRoundingIntervals.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(ExemptsAutomaticVoices.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(AutomaticVoices.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(AbsenceAutoCompensationVoices.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(TimePauses.ToArray(), o => o.IdTimetable = idTimetable);
            Array.ForEach(CounterVoices.ToArray(), o => o.IdTimetable = idTimetable);
        }

        /// <summary>
        /// Viewing each typed collection as IEnumerable&lt;IEntity&gt; relies on covariance, which
        /// works because the elements are reference types implementing IEntity. This lets one loop
        /// cover all thirteen collections.
        /// </summary>
        public void PrepareForSave()
        {
            foreach (var entitySet in new IEnumerable<IEntity>[]
                {
                    DayIntervals,
                    ElasticityIntervals,
                    OvertimeRoundingIntervalBands,
                    DailyTotalTimeIntervals,
                    DayRoundingIntervals,
                    OvertimeRoundingIntervals,
                    ClockingModels,
                    ClockingRoundingIntervals,
                    ExemptsAutomaticVoices,
                    AutomaticVoices,
                    AbsenceAutoCompensationVoices,
                    TimePauses,
                    CounterVoices
                }
            )
            {
                foreach (var assignedEntity in entitySet)
                {
                    // Only negative Ids, such as the -1 and -2 from PrepareForCopy, become 0; an
                    // Id of 0 or higher is left unchanged.
                    if (assignedEntity.Id < 0) assignedEntity.Id = 0;
                }
            }
        }

        /// <summary>
        /// Walks the collections in declaration order, gives each element the next negative Id and
        /// clears its IdTimetable. On a fresh instance with two day intervals and one elasticity
        /// interval, the Ids become -1, -2 and -3. Because the counter is shared, no two elements
        /// get the same temporary Id, even when they are in different collections.
        /// </summary>
        public void PrepareForCopy()
        {
            foreach (var entity in DayIntervals)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in ElasticityIntervals)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in OvertimeRoundingIntervalBands)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in DailyTotalTimeIntervals)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in DayRoundingIntervals)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in OvertimeRoundingIntervals)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in ClockingModels)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in ClockingRoundingIntervals)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in ExemptsAutomaticVoices)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in AutomaticVoices)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in AbsenceAutoCompensationVoices)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in TimePauses)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }

            foreach (var entity in CounterVoices)
            {
                entity.Id = GetNewId();
                entity.IdTimetable = 0;
            }
        }

        /// <summary>
        /// Replaces each collection it assigns with an array snapshot of the entity's collection.
        /// Later edits to the Timetable2 collections then don't change which elements this object
        /// holds, and the Id and IdTimetable changes made by the other methods land on the same
        /// objects on every pass.
        /// </summary>
        public void PopulateFromTimetable(Timetable2 entity)
        {
            this.AbsenceAutoCompensationVoices = entity.AbsenceAutoCompensationVoices.ToArray();
            this.AutomaticVoices = entity.AutomaticVoices.ToArray();
            this.ClockingModels = entity.ClockingModels.ToArray();
            this.ClockingRoundingIntervals = entity.ClockingRoundingIntervals.ToArray();
            this.CounterVoices = entity.CounterVoices.ToArray();
            this.DailyTotalTimeIntervals = entity.DailyTotalTimeIntervals.ToArray();
            this.DayIntervals = entity.DayIntervals.ToArray();
            this.DayRoundingIntervals = entity.DayRoundingIntervals.ToArray();
            this.ElasticityIntervals = entity.ElasticityIntervals.ToArray();
            this.ExemptsAutomaticVoices = entity.ExemptsAutomaticVoices.ToArray();
            this.OvertimeRoundingIntervalBands = entity.OvertimeRoundingIntervalBands.ToArray();
            this.OvertimeRoundingIntervals = entity.OvertimeRoundingIntervals.ToArray();
            this.TimePauses = entity.TimePauses.ToArray();
        }
    }
}
