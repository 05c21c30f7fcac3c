/*
 * Backs one employee's row in the band-shift planning grid, reading and changing the planning
 * state held in the cascaded CascadeData. Clicking the row marks this employee as the selected
 * row. Changing a day's band can edit the shift in place, move a constrained shift into the
 * anomalous pool, or adopt a matching anomalous shift. Every path that changes data ends with
 * NotifyDataChanged so that components sharing the cascade refresh. Lookups keyed by employee id
 * return each day's external shifts and a text summary of its absence proofs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings
{
    public partial class EmployeeRow
    {
        /// <summary>
        /// Holds a fresh instance until a cascading value arrives, so the computed properties below
        /// can read it without a null check.
        /// </summary>
        [CascadingParameter]
        private BandShiftsPlanningsCascadeData CascadeData { get; set; } = new();
        [Parameter] public Employee2 Employee { get; set; }
        [Parameter] public CellContextMenuDelegate OnContextMenuRequested { get; set; }
        /// <summary>
        /// False when nothing is selected, and also when Employee is null, because a null Id never
        /// equals the selected value.
        /// </summary>
        private bool IsSelected => CascadeData.IdEmployeeGroupSelected.HasValue && CascadeData.IdEmployeeGroupSelected == Employee?.Id;
        private int DaysCount => CascadeData.DaysCount;
        private void HandleEmployeeRowClicked()
        {
            CascadeData.SelectIdEmployeeRow(Employee?.Id);
        }

        private void HandleIdShiftBandValueChanged(long? value, PlannedBandShift2 plannedBandShift)
        {
            // Choosing the band the shift already has changes nothing and sends no notification.
            if (plannedBandShift.IdShiftBand == value) return;

            //En primera instancia se tboma el EmployeePlanningData del empleado.
            EmployeePlanningData employeeBandShiftData = GetEmployeePlanningData();
            // A constrained shift is not edited in place: it is detached from the employee and
            // parked once in the anomalous list.
            if (plannedBandShift.Constrained)
            {
                employeeBandShiftData.RemovePlannedBandShift(plannedBandShift);
                plannedBandShift.IdEmployee = null;
                if (!CascadeData.PlanningData.AnomalousBandShifts.Contains(plannedBandShift)) CascadeData.PlanningData.AnomalousBandShifts.Add(plannedBandShift);
            }
            // A null value becomes 0 here, so clearing the band looks for an anomalous shift whose
            // band id is 0 on the same day.
            var compatibleAnomalousShift = GetCompatibleAnomalousShift(plannedBandShift.DayDate, value.GetValueOrDefault());
            // When such a shift exists, the employee adopts it in place of the edited one, and it
            // leaves the anomalous pool.
            if (compatibleAnomalousShift != null)
            {
                compatibleAnomalousShift.IdEmployee = Employee?.Id;
                CascadeData.PlanningData.AnomalousBandShifts.Remove(compatibleAnomalousShift);
                employeeBandShiftData.RemovePlannedBandShift(plannedBandShift);
                employeeBandShiftData.AddPlannedBandShift(compatibleAnomalousShift.DayDate, compatibleAnomalousShift);
                CascadeData.NotifyDataChanged();
                return;
            }

            // A constrained shift has just been detached, so the new band needs a new shift
            // object; an unconstrained shift simply takes the new value.
            if (plannedBandShift.Constrained)
                employeeBandShiftData.AddPlannedBandShift(plannedBandShift.DayDate, new PlannedBandShift2 { DayDate = plannedBandShift.DayDate, IdEmployee = Employee?.Id, IdShiftBand = value });
            else
                plannedBandShift.IdShiftBand = value;

            CascadeData.NotifyDataChanged();
        }

        private PlannedBandShift2 GetCompatibleAnomalousShift(DateTime dayDate, long idShiftBand)
        {
            return CascadeData.PlanningData.AnomalousBandShifts.FirstOrDefault(o => o.IdShiftBand == idShiftBand && o.DayDate == dayDate);
        }

        private EmployeePlanningData GetEmployeePlanningData()
        {
            return CascadeData.PlanningData.GetOrCreateEmployeePlanningData(Employee);
        }

        private string GetEmployeeName()
        {
            return Employee?.GetLastFirstName() ?? string.Empty;
        }

        #region ExternalData

        public PlannedBandShift2[] GetExternalBandShifts(DateTime day)
        {
            // A null Employee falls back to id 0 for the lookup.
            long id = Employee?.Id ?? 0;
            if (!CascadeData.PlanningData.ExternalBandShiftsByIdEmployee.TryGetValue(id, out var list))
                return Array.Empty<PlannedBandShift2>();
            // DayDate must equal day exactly, time of day included.
            return list.Where(o => o.DayDate == day).ToArray();
        }

        /// <summary>
        /// Returns null when the employee has no proofs on that day, otherwise one sentence per
        /// proof, joined by newlines.
        /// </summary>
        private string GetAbsenceProofsDescription(DateTime day)
        {
            long id = Employee?.Id ?? 0;
            if (!CascadeData.PlanningData.AbsenceProofsByIdEmployee.TryGetValue(id, out var list))
                return null;
            AbsenceProof2[] dayProofs = list.Where(o => o.BeginTime.Date == day).ToArray();
            if (dayProofs.Length == 0)
                return null;

            List<string> descriptions = new List<string>();
            foreach (AbsenceProof2 absenceProof in dayProofs)
            {
                string description = null;
                string voiceDescription = null;
                // The voice text is added only when IdVoice is positive and the voice is found in
                // BaseVoices.
                if (absenceProof.IdVoice > 0 && CascadeData.BaseVoices.TryGetValue(absenceProof.IdVoice, out var voice))
                    voiceDescription = voice.Description;

                if (absenceProof.IsCompleteAbsenceProof())
                {
                    description = AppStrings.Commons_AbsenceProofComplete;
                    if (voiceDescription != null) description += $" '{voiceDescription}'";
                    description += ".";
                }
                else if (absenceProof.HasBeginEndInterval())
                {
                    description = AppStrings.Commons_AbsenceProof;
                    if (voiceDescription != null) description += $" '{voiceDescription}'";
                    description += $" {absenceProof.BeginTime.ToShortTimeString()} - {absenceProof.EndTime.ToShortTimeString()}.";
                }
                // A proof that is neither complete nor has a begin–end interval produces no
                // description and is skipped.
                if (!String.IsNullOrWhiteSpace(description)) descriptions.Add(description);
            }
            return String.Join('\n', descriptions);
        }

        #endregion
    }

    internal class PlannedDayData
    {
        public long? IdShiftBand { get; set; }
        public AbsenceProof2[] AbsenceProofs { get; set; } = Array.Empty<AbsenceProof2>();
    }
}
