/*
 * Holds the shift data the repair works on: confirmed planned shifts, the anomalous shift rows,
 * and the employees already proposed for earlier days. It answers per-employee questions across
 * these sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Dto.PlanningWithBandShifts;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts.RepairShiftAnomalies {
	public class PlannedShiftsCollection {
		
		#region PROPERTIES
		
		public List<PlannedShift2> PlannedShifts { get; set; } = new List<PlannedShift2>();
		public List<AnomalousShiftRow> AnomalousShiftsDataSource { get; set; } = new List<AnomalousShiftRow>();

		public Dictionary<DateTime, IEnumerable<EmployeeWithShiftDto>> PreviousDaysPlannedIdEmployees { get; set; } = new Dictionary<DateTime, IEnumerable< EmployeeWithShiftDto>>();

		#endregion
		
		#region METHODS
		
		/// <summary>
		/// Looks in confirmed shifts first and falls back to anomalous rows only when none matches,
		/// returning null if neither has one. The date should carry no time of day, since it is
		/// compared with FromDateTime.Date. SingleOrDefault throws if one source holds two matching
		/// shifts.
		/// </summary>
		public DateTimeRange GetPlannedShift(long idEmployee, DateTime date) {
			DateTimeRange result = PlannedShifts.Where(o => o.IdEmployee == idEmployee && o.FromDateTime.Date == date).Select(o => o.GetRange()).SingleOrDefault();
			if (result != null) return result;
			result = AnomalousShiftsDataSource.Where(o => o.IdEmployee == idEmployee && o.PlannedShift.FromDateTime.Date == date).Select(o => o.PlannedShift.GetRange()).SingleOrDefault();
			return result;
		}

		/// <summary>
		/// Both bounds are inclusive and are compared with date-only values, so a fromDate with a
		/// time of day skips its own day. A Tuesday found in several sources is returned once, and
		/// days come out ascending.
		/// </summary>
		public List<DateTime> GetDatesPlannedFor(long idEmployee, DateTime fromDate, DateTime toDate) {
			List<DateTime> days = new List<DateTime>();
			DateTime[] daysPlannedShifts = PlannedShifts.Where(o => o.IdEmployee == idEmployee && (o.FromDateTime.Date >= fromDate && o.FromDateTime.Date <= toDate)).Select(o=>o.FromDateTime.Date).ToArray();
			days.AddRange(daysPlannedShifts);
			DateTime[] daysAnomalies = AnomalousShiftsDataSource.Where(o => o.IdEmployee == idEmployee && (o.Day >= fromDate && o.Day <= toDate)).Select(o=>o.Day).ToArray();
			days.AddRange(daysAnomalies);
			// Proposal days are dictionary keys compared as stored, and a day counts when any
			// employee listed for it has this id.
			DateTime[] daysPlannedProposal = PreviousDaysPlannedIdEmployees.Where(o=> o.Key >=  fromDate && o.Key<= toDate && o.Value.Any(v=>v.IdEmployee==idEmployee)).Select(o=>o.Key).ToArray();
			days.AddRange(daysPlannedProposal);
			return days.Distinct().OrderBy(o=>o).ToList();
		}
		#endregion
		
	}
}
