/*
 * Holds a dashboard's planning state: planned shifts grouped per day in DayPlanningData, a pool of
 * shifts with no employee (AnomalousShifts), and per-day external shifts and absence proofs. Shift
 * edits go through the day entry taken from a shift's FromDateTime.Date, so a shift is filed under
 * the date it starts on. DisassociateShift moves a shift from its day into the pool with
 * IdEmployee cleared, and AssociateShift moves one back only when its start and end match exactly.
 * HasChanges and AcceptChanges cover only the per-day planning data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Planning;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts
{
    public class PlanningData
    {
        /// <summary>
        /// The shift methods key entries by FromDateTime.Date, so callers that pass a dayDate
        /// directly must pass a midnight value to reach the same entry.
        /// </summary>
        public Dictionary<DateTime, DayPlanningData> PlanningDataByDate { get; } = new();

        public List<PlannedShift2> AnomalousShifts { get; } = new();

        public Dictionary<DateTime, List<PlannedShift2>> ExternalShiftsByDate { get; set; } = new();

        public Dictionary<DateTime, List<AbsenceProof2>> AbsenceProofsByDate { get; set; } = new();

        public PlannedShift2 CreateDefaultPlannedShift(long idEmployee, DateTime dayDate)
        {
            return GetOrCreateDayPlanningData(dayDate).GetOrCreateFirstPlannedShift(idEmployee);
        }

        /// <summary>
        /// Creates the entry on demand, so read paths such as GetEmployeeDayShifts also add an
        /// empty entry for each date they are asked about.
        /// </summary>
        public DayPlanningData GetOrCreateDayPlanningData(DateTime dayDate)
        {
            if (!PlanningDataByDate.ContainsKey(dayDate))
            {
                PlanningDataByDate.Add(dayDate, new DayPlanningData(dayDate));
            }
            
            return PlanningDataByDate[dayDate];
        }

        public EmployeeDayShifts GetEmployeeDayShifts(long idEmployee, DateTime dayDate)
        {
            var dayPlanningData = GetOrCreateDayPlanningData(dayDate);
            
            // Dates with no external shifts or absence proofs fall back to an empty list, so the
            // arrays come back empty rather than null; the filters keep only this employee's
            // entries.
            var employeeDayShifts = new EmployeeDayShifts(idEmployee, dayDate)
            {
                PlannedShifts = dayPlanningData.GetPlannedShifts(idEmployee).ToArray(),
                ExternalShifts = ExternalShiftsByDate.GetValueOrDefault(dayDate, new ()).Where(o => o.IdEmployee == idEmployee).ToArray(),
                AbsenceProofs = AbsenceProofsByDate.GetValueOrDefault(dayDate, new()).Where(o => o.IdEmployee == idEmployee).ToArray()
            };
            
            return employeeDayShifts;
        }

        public bool HasChanges()
        {
            return PlanningDataByDate.Values.Any(planningData => planningData.HasChanges());
        }

        public void AcceptChanges()
        {
            foreach (var planningData in PlanningDataByDate.Values)
            {
                planningData.AcceptChanges();
            }
        }

        public void ClearData()
        {
            AnomalousShifts.Clear();
            AbsenceProofsByDate.Clear();
            ExternalShiftsByDate.Clear();
            PlanningDataByDate.Clear();
        }

        public void DisassociateShift(PlannedShift2 plannedShift)
        {
            // The day comes from the shift's start, so a shift that runs past midnight stays under
            // the day it begins.
            GetOrCreateDayPlanningData(plannedShift.FromDateTime.Date).RemovePlannedShift(plannedShift);
            plannedShift.IdEmployee = null;
            AnomalousShifts.Add(plannedShift);
        }

        public PlannedShift2? AssociateShift(long idEmployee, DateTime fromDateTime, DateTime toDateTime)
        {
            // Both start and end must be equal; SingleOrDefault throws if the pool holds two
            // shifts with the same times.
            var shift = AnomalousShifts.SingleOrDefault(o => o.FromDateTime == fromDateTime && o.ToDateTime == toDateTime);

            if (shift is null)
            {
                return null;
            }
            
            AnomalousShifts.Remove(shift);
            shift.IdEmployee = idEmployee;
            GetOrCreateDayPlanningData(fromDateTime.Date).AddPlannedShift(idEmployee, shift);

            return shift;
        }

        public void RemoveShift(PlannedShift2 plannedShift)
        {
            GetOrCreateDayPlanningData(plannedShift.FromDateTime.Date).RemovePlannedShift(plannedShift);
        }

        public PlannedShift2 AddShift(long idEmployee, DateTime fromDateTime, DateTime toDateTime)
        {
            var shift = new PlannedShift2 { IdEmployee = idEmployee, FromDateTime = fromDateTime, ToDateTime = toDateTime };

            // IdEmployee was just set, so .Value cannot fail; the caller gets whatever the day
            // entry's AddPlannedShift returns.
            return GetOrCreateDayPlanningData(fromDateTime.Date).AddPlannedShift(shift.IdEmployee.Value, shift);
        }

        public void RemoveExternalShift(PlannedShift2 plannedShift)
        {
            // A date with no list is skipped; removal uses the list's equality test on the shift.
            if (ExternalShiftsByDate.TryGetValue(plannedShift.FromDateTime.Date, out var list))
            {
                list.Remove(plannedShift);
            }
        }
    }
}
