/*
 * Row model that lists an anomalous planned band shift with its day, band description and optional
 * employee, and works out the base length of its shift band.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.RepairBandShiftAnomalies
{
    public class AnomalousBandShiftRow
    {
        public long Id { get; set; }
        public long IdPlannedBandShift { get; set; }
        public PlannedBandShift2 PlannedBandShift { get; set; } = new PlannedBandShift2();
        public DateTime Day { get; set; }
        public string BandShiftDescription { get; set; } = string.Empty;
        public long? IdEmployee { get; set; }
        public string EmployeeName { get; set; } = string.Empty;

        /// <summary>
        /// Truncates the band duration to whole minutes, so 7h30 gives 450. Throws if the shift has
        /// no IdShiftBand or that id is not a key in shiftBands.
        /// </summary>
        public int GetShiftBaseDurationMinutes(Dictionary<long, ShiftBand2> shiftBands)
        {
            return (int)shiftBands[PlannedBandShift.IdShiftBand!.Value].GetDuration().TotalMinutes;
        }
    }
}
