/*
 * Fills anomalous shifts that have no employee yet by choosing one from each shift's candidate
 * list. Shifts are handled in the order of AnomalousShiftsDataSource, so earlier rows get first
 * pick. A candidate already chosen earlier in this run is tried first; otherwise all listed
 * candidates are ranked by available minutes and then distance. A dictionary built for each call
 * keeps any employee from getting two shifts on the same calendar day. Each choice is written back
 * into the row and onto the candidate row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Dto.PlanningWithBandShifts;
using Zenrinia.Spa.Rpc.Planning.Data;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts.RepairShiftAnomalies {
	public class AutomaticAnomalousShiftsAssignation {
	
		#region ATTRIBUTES
		
		private readonly PlannedShiftsCollection _plannedBandShiftsData;
		private readonly AnomalousShiftsRepairData _repairAnomaliesData;
		private readonly List<ShiftCandidateEmployeeRow> _candidateEmployees;
	
		#endregion
	
		#region CONSTRUCTOR
	
		/// <summary>
		/// Leaves every source empty, so ProcessAutomaticAssignment then finds no rows and changes
		/// nothing.
		/// </summary>
		public AutomaticAnomalousShiftsAssignation() {
			_plannedBandShiftsData = new PlannedShiftsCollection();
			_repairAnomaliesData = new AnomalousShiftsRepairData();
			_candidateEmployees = new List<ShiftCandidateEmployeeRow>();
		}
	
		/// <summary>
		/// Keeps the given references, so the assignment edits the rows of the passed collection
		/// and the passed candidate rows in place.
		/// </summary>
		public AutomaticAnomalousShiftsAssignation(AnomalousShiftsRepairData anomalousShiftRepairData,
			PlannedShiftsCollection allPlannedBandShifts, List<ShiftCandidateEmployeeRow> candidateEmployees) {
			_repairAnomaliesData = anomalousShiftRepairData;
			_plannedBandShiftsData = allPlannedBandShifts;
			_candidateEmployees = candidateEmployees;
		}
	
		#endregion
	
		#region METHODS
		
		public void ProcessAutomaticAssignment() {
			Dictionary<long,List<DateTime>> idEmployeeOnDays = new Dictionary<long, List<DateTime>>();
			List<ShiftCandidateEmployeeRow> assignedCandidates =new List<ShiftCandidateEmployeeRow>();
			//Dic1: Key(idEmp) -> Array(Dies(Operario ja ha estat assignat))
			//Dic1:: He de saber, cada vegada que assigno un operari a un torn, quin dia és i controlar que cap operari tingui un torn el mateix dia.
			foreach (AnomalousShiftRow row in _plannedBandShiftsData.AnomalousShiftsDataSource) {
				// Rows that already have an employee, or have no candidate entry in the repair
				// data, are left untouched.
				if (row.IdEmployee == null && _repairAnomaliesData.IdEmployeesForAnomaly.ContainsKey(row.IdPlannedShift)) {
					List<long> idCandidates = _repairAnomaliesData.IdEmployeesForAnomaly[row.IdPlannedShift].ToList();
					ShiftCandidateEmployeeRow selectedEmployeeRow = null;
					// This pass scans in assignment order, and a candidate is appended once per
					// shift it receives, so it can appear more than once; repeats only rerun the
					// same checks.
					foreach (ShiftCandidateEmployeeRow candidateEmployeeRow in assignedCandidates) {
						if (idCandidates.Contains(candidateEmployeeRow.Employee.Id)) {
							if (!IsEmployeeAssignedOnDay(candidateEmployeeRow.Employee.Id, row.PlannedShift.FromDateTime.Date, idEmployeeOnDays)) {
								if (candidateEmployeeRow.HasTimeForShiftInWeek(row)) {
									selectedEmployeeRow = candidateEmployeeRow;
									break;
								}
							}
						}
					}
					if (selectedEmployeeRow == null) {
						// The query is built again for each row, so it ranks on the candidates'
						// current values; e.g. A with 600 minutes at 10 km, B with 600 at 3 km and
						// C with 900 at 20 km are tried as C, B, A.
						IOrderedEnumerable<ShiftCandidateEmployeeRow> candidatesSorted =
							from candidate in _candidateEmployees where idCandidates.Contains(candidate.Employee.Id) orderby candidate.HoursAvailableAsMinutes descending, candidate.DistanceKm
							select candidate;
						foreach (ShiftCandidateEmployeeRow candidateEmployeeRow in candidatesSorted.ToList()) {
							if (candidateEmployeeRow.HasTimeForShiftInWeek(row)) {
								if (!IsEmployeeAssignedOnDay(candidateEmployeeRow.Employee.Id, row.PlannedShift.FromDateTime.Date, idEmployeeOnDays)) {
									selectedEmployeeRow = candidateEmployeeRow;
									break;
								}
							}
						}
					}
					// When no candidate passes both checks, the row keeps a null employee.
					if (selectedEmployeeRow != null) {
						assignedCandidates.Add(selectedEmployeeRow);
						row.IdEmployee = selectedEmployeeRow.Employee.Id;
						row.EmployeeName = selectedEmployeeRow.Name;
						selectedEmployeeRow.AddPlannedShiftTime(row);	
						// Only the date part is stored, so any later shift starting that same day
						// is refused for this employee whatever its time.
						StoreEmployeeAssignedOnDay(selectedEmployeeRow.Employee.Id, row.PlannedShift.FromDateTime.Date, idEmployeeOnDays);
					} 
				}
			}	
		}
		
		#region static methods
		
		private static void StoreEmployeeAssignedOnDay(long idEmployee, DateTime day, Dictionary<long, List<DateTime>> dic) {
			List<DateTime> days;
			if (dic.ContainsKey(idEmployee)) {
				days = dic[idEmployee];
			} else {
				days = new List<DateTime>();
				dic.Add(idEmployee, days);
			}
			days.Add(day);
		}
	
		private static bool IsEmployeeAssignedOnDay(long idEmployee, DateTime day, Dictionary<long, List<DateTime>> dic) {
			if (dic.ContainsKey(idEmployee)) {
				return dic[idEmployee].Contains(day);
			}
			return false;
		}
		#endregion
		
		#endregion
		
	}
}
