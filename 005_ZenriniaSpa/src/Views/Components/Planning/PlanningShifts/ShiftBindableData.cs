/*
 * An editable copy of a shift's start and end, used for UI binding and kept apart from the
 * PlannedShift2 it came from until UpdateSourcePlannedShift writes the times back. When it is
 * built from a date alone, both times sit at that date's midnight, which IsEmpty reads as no
 * shift.
 */
using System;
using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts
{
    public class ShiftBindableData
    {
        public PlannedShift2? SourcePlannedShift { get; set; }
        
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }

        public ShiftBindableData(DateTime date)
        {
            FromDateTime = date;
            ToDateTime = date;
        }

        public ShiftBindableData(PlannedShift2 plannedShift)
        {
            FromDateTime = plannedShift.FromDateTime;
            ToDateTime = plannedShift.ToDateTime;
            SourcePlannedShift = plannedShift;
        }

        public void UpdateSourcePlannedShift()
        {
            if (SourcePlannedShift is null) throw new InvalidOperationException("SourcePlannedShift is null.");
            // Throwing here stops a constrained shift from being changed in place.
            if (SourcePlannedShift.Constrained) throw new InvalidOperationException("Cannot update a constrained shift.");

            SourcePlannedShift.FromDateTime = FromDateTime;
            SourcePlannedShift.ToDateTime = ToDateTime;
        }

        public bool IsEmpty => FromDateTime.TimeOfDay == TimeSpan.Zero && ToDateTime.TimeOfDay == TimeSpan.Zero;

        /// <summary>
        /// With no source shift the data always counts as changed.
        /// </summary>
        public bool IsChanged => SourcePlannedShift == null || SourcePlannedShift.FromDateTime != FromDateTime || SourcePlannedShift.ToDateTime != ToDateTime;
    }
}
