/*
 * A row of the anomalous-shift repair table, pairing a planned shift with its day, description and
 * optional employee; the base duration is the length of the shift's range in minutes, cut to whole
 * minutes by the int cast.
 */
using System;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts.RepairShiftAnomalies
{
    public class AnomalousShiftRow
    {
        public long Id { get; set; }
        public long IdPlannedShift { get; set; }
        public DateTime Day { get; set; }
        public PlannedShift2 PlannedShift { get; set; } = new();
        public string ShiftDescription { get; set; } = string.Empty;
        public long? IdEmployee { get; set; }
        public string EmployeeName { get; set; } = string.Empty;

        public int GetShiftBaseDurationMinutes()
        {
            var range = PlannedShift.GetRange();
            
            return (int)range.Time.TotalMinutes;
        }
    }
}
