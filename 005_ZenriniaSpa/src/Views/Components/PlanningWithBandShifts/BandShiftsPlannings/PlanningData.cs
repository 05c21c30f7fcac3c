/*
 * Holds the planning state loaded for one view. Per-employee planning data is keyed by employee
 * id, and band shifts flagged as anomalous, external band shifts and absence proofs are each
 * grouped alongside it. Change tracking and the flattened shift list are gathered from the
 * per-employee entries, and anomalous shifts are appended to that list.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings
{
    class PlanningData
    {
        public Dictionary<long, EmployeePlanningData> PlanningDataByIdEmployee { get; } = new Dictionary<long, EmployeePlanningData>();
        public List<PlannedBandShift2> AnomalousBandShifts { get; } = new List<PlannedBandShift2>();
        public Dictionary<long, List<PlannedBandShift2>> ExternalBandShiftsByIdEmployee { get; set; } = new Dictionary<long, List<PlannedBandShift2>>();
        public Dictionary<long, List<AbsenceProof2>> AbsenceProofsByIdEmployee { get; set; } = new Dictionary<long, List<AbsenceProof2>>();

        /// <summary>
        /// Creates the entry on the first request for an id and returns the same instance
        /// afterwards; the employee passed on later calls is not stored.
        /// </summary>
        public EmployeePlanningData GetOrCreateEmployeePlanningData(Employee2 employee)
        {
            if (!PlanningDataByIdEmployee.ContainsKey(employee.Id))
            {
                PlanningDataByIdEmployee.Add(employee.Id, new EmployeePlanningData(employee));
            }

            return PlanningDataByIdEmployee[employee.Id];
        }

        public bool HasChanges()
        {
            // False when no employee entries exist.
            return PlanningDataByIdEmployee.Values.Any(planningData => planningData.HasChanges());
        }

        public void AcceptChanges()
        {
            foreach (var planningData in PlanningDataByIdEmployee.Values)
            {
                planningData.AcceptChanges();
            }
        }

        /// <summary>
        /// Empties the current collection instances in place rather than replacing them.
        /// </summary>
        public void ClearData()
        {
            AnomalousBandShifts.Clear();
            AbsenceProofsByIdEmployee.Clear();
            ExternalBandShiftsByIdEmployee.Clear();
            PlanningDataByIdEmployee.Clear();
        }

        public List<PlannedBandShift2> GetAllPlannedBandShifts()
        {
            // Per-employee shifts come first and anomalous shifts last; a new list is built on
            // each call.
            var list = PlanningDataByIdEmployee.Values.SelectMany(o => o.GetAllPlannedBandShifts()).ToList();
            list.AddRange(AnomalousBandShifts);
            return list;
        }
    }
}
