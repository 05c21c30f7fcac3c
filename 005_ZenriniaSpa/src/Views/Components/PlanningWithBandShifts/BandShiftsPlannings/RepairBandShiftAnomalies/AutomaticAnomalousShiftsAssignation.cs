/*
 * Fills anomalous band shifts that have no employee, picking each employee automatically.
 * ProcessAutomaticAssignment walks the anomalous rows and reads each row's allowed employee ids
 * from the repair data. It ranks the matching candidate rows and takes the first one that has room
 * in the week and has not already been given a shift that day during this run. It then checks the
 * planning rules before writing the employee onto the row. The rule checks read the planned shifts
 * collection and the shift bands by id. Results are written back into the shared row and candidate
 * objects rather than returned.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.Data;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.RepairBandShiftAnomalies
{
    public class AutomaticAnomalousShiftsAssignation
    {

        private readonly PlannedBandShiftsCollection _plannedBandShiftsData;
        private readonly Zenrinia.Spa.Rpc.PlanningWithBandShifts.Data.GetAnomalousShiftRepairDataResult _repairAnomaliesData;
        private readonly List<CandidateEmployeeRow> _candidateEmployees;
        /// <summary>
        /// Band ids taken from planned shifts are looked up here with the indexer, so an id missing
        /// from this map throws KeyNotFoundException in the distance rule.
        /// </summary>
        private readonly Dictionary<long, ShiftBand2> _shiftBandsById;
        private readonly Dictionary<long, ContractType2> _contractTypesById;
        /// <summary>
        /// When this array is empty, only the built-in consecutive-days check is applied.
        /// </summary>
        private readonly PlanningRule2[] _planningRules;

        public AutomaticAnomalousShiftsAssignation(
            Zenrinia.Spa.Rpc.PlanningWithBandShifts.Data.GetAnomalousShiftRepairDataResult anomalousShiftRepairData,
            PlannedBandShiftsCollection allPlannedBandShifts,
            List<CandidateEmployeeRow> candidateEmployees, 
            Dictionary<long, ShiftBand2> shiftBands, 
            Dictionary<long, ContractType2> contractTypesById,
            PlanningRule2[] planningRules
        )
        {
            _repairAnomaliesData = anomalousShiftRepairData;
            _plannedBandShiftsData = allPlannedBandShifts;
            _candidateEmployees = candidateEmployees;
            _shiftBandsById = shiftBands;
            _contractTypesById = contractTypesById;
            _planningRules = planningRules;
        }

        /// <summary>
        /// Puts a new instance in every field instead of null, so the object can be built without
        /// any data.
        /// </summary>
        public AutomaticAnomalousShiftsAssignation()
        {
            _plannedBandShiftsData = new PlannedBandShiftsCollection();
            _repairAnomaliesData = new GetAnomalousShiftRepairDataResult();
            _candidateEmployees = new List<CandidateEmployeeRow>();
            _contractTypesById = new Dictionary<long, ContractType2>();
            _shiftBandsById = new Dictionary<long, ShiftBand2>();
            _planningRules = new PlanningRule2[] { };
        }

        public void ProcessAutomaticAssignment()
        {
            // Maps an employee id to the days assigned during this call only, so one employee is
            // not given two anomalous shifts on the same day.
            Dictionary<long, List<DateTime>> dic = new();

            var assigned = new List<CandidateEmployeeRow>();
            foreach (var anomalousShift in _plannedBandShiftsData.AnomalousBandShiftsDataSource) {


                // Only rows with no employee yet and an entry in the repair data's candidate map
                // are handled; all other rows are left as they are.
                if (!anomalousShift.IdEmployee.HasValue && _repairAnomaliesData.IdEmployeesForAnomaly.ContainsKey(anomalousShift.IdPlannedBandShift)) {


                    var idCandidates = _repairAnomaliesData.IdEmployeesForAnomaly[anomalousShift.IdPlannedBandShift].ToList();

                    CandidateEmployeeRow? definitiveCandidate = null;
                    if (definitiveCandidate == null) {
                        // Candidates are ranked by the most available minutes, and ties go to the
                        // smaller distance in km. For example, with A at 600 min and 10 km, B at
                        // 600 min and 4 km, and C at 900 min, the order is C, B, A.
                        foreach (var candidate in _candidateEmployees
                                                    .Where(o => idCandidates.Contains(o.Employee.Id))
                                                    .OrderByDescending(o => o.HoursAvailableAsMinutes)
                                                    .ThenBy(o => o.DistanceKm).ToList()
                        ) {
                            if (candidate.HasTimeForShiftInWeek(anomalousShift, _shiftBandsById)
                                && !IsEmployeeAssignedOnDay(candidate.Employee.Id, anomalousShift.PlannedBandShift.DayDate, dic)) {
                                definitiveCandidate = candidate;
                                break;
                            }
                        }
                    }


                    // Rules are checked only for the first fitting candidate. If that candidate
                    // breaks a rule, the row stays unassigned and lower-ranked candidates are not
                    // tried.
                    if (definitiveCandidate != null && !ViolatesConfigurationRules(definitiveCandidate, anomalousShift)) {

                        assigned.Add(definitiveCandidate);
                        anomalousShift.IdEmployee = definitiveCandidate.Employee.Id;
                        anomalousShift.EmployeeName = definitiveCandidate.Name;

                        // Both updates happen before the next row is processed. Later rows then
                        // see this employee as busy on this day, and because IdEmployee is now set
                        // on the row, it also counts toward the weekly-days rule.
                        definitiveCandidate.AddPlannedShiftTime(anomalousShift, _shiftBandsById, _contractTypesById);
                        StoreEmployeeAssignedOnDay(definitiveCandidate.Employee.Id, anomalousShift.PlannedBandShift.DayDate, dic);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at the first broken rule. Only the MaxWorkedDaysPerWeek and
        /// MinimumShiftsDistanceMinutes rule types are evaluated, and other types are ignored. The
        /// consecutive-days check runs in every case, with or without configured rules.
        /// </summary>
        private bool ViolatesConfigurationRules(CandidateEmployeeRow candidate, AnomalousBandShiftRow anomalousShift)
        {
            if (!_planningRules.Any()) {
                return ViolatesRuleMaxSequenceWorkedDays(anomalousShift, candidate);
            }

            foreach (var rule in _planningRules) {
                switch (rule.RuleType) {
                    case PlanningRuleType.MaxWorkedDaysPerWeek:
                        if (ViolatesRuleMaxWorkedDaysPerWeek(rule, anomalousShift, candidate)) {
                            return true;
                        }
                        break;
                    case PlanningRuleType.MinimumShiftsDistanceMinutes:
                        if (ViolatesRuleMinimumShiftsDistanceMinutes(rule, anomalousShift, candidate)) {
                            return true;
                        }
                        break;
                }
            }

            if (ViolatesRuleMaxSequenceWorkedDays(anomalousShift, candidate)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Collects the candidate's planned dates within five days on either side, adds the new
        /// shift's date and sorts them. It then counts the unbroken run of consecutive days through
        /// the new date, and a run longer than five is a violation. Monday to Friday plus a new
        /// Saturday gives a run of 6 and returns true. Monday, Tuesday, Thursday and Friday plus
        /// Saturday gives a run of 3 and returns false.
        /// </summary>
        private bool ViolatesRuleMaxSequenceWorkedDays(AnomalousBandShiftRow anomalousShift, CandidateEmployeeRow candidate)
        {
            var dayHalfBefore = anomalousShift.Day.AddDays(-5);
            var dayHalfAfter = anomalousShift.Day.AddDays(5);

            var datesPlanned = _plannedBandShiftsData.GetDatesPlannedFor(candidate.Employee.Id, dayHalfBefore, dayHalfAfter);
            datesPlanned.Add(anomalousShift.PlannedBandShift.DayDate);
            datesPlanned = datesPlanned.OrderBy(o => o).ToList();

            // Fewer than six dates cannot hold a run of six, so the scan is skipped.
            if (datesPlanned.Count < 6) {
                return false;
            }

            // Finds the new shift's position by exact DateTime match; if no date matches, the
            // index stays 0.
            var dayAnomalousShiftIndex = 0;
            for (var i = 0; i < datesPlanned.Count; i++) {
                if (datesPlanned[i] == anomalousShift.Day) {
                    dayAnomalousShiftIndex = i;
                    break;
                }
            }

            // Walks backward and then forward from that index, stopping at the first step that is
            // not exactly one day. A duplicate date also stops the walk.
            var consecutiveCount = 1;
            if (dayAnomalousShiftIndex > 0) {
                for (var i = dayAnomalousShiftIndex - 1; i >= 0; i--) {
                    if (datesPlanned[i] == datesPlanned[i + 1].AddDays(-1)) {
                        consecutiveCount++;
                    } else {
                        break;
                    }
                }
            }

            if (dayAnomalousShiftIndex < datesPlanned.Count - 1) {
                for (var i = dayAnomalousShiftIndex + 1; i < datesPlanned.Count; i++) {
                    if (datesPlanned[i] == datesPlanned[i -1].AddDays(+1)) {
                        consecutiveCount++;
                    } else {
                        break;
                    }
                }
            }

            return consecutiveCount > 5;
        }

        /// <summary>
        /// Counts the rows in the anomalous data source already assigned to the candidate within
        /// the shift's week, with the week bounds taken from UtilDateTime. Reaching
        /// maxWeekWorkedDays already means this shift would go over the limit. With a max of 5,
        /// five assigned rows return true and four return false.
        /// </summary>
        private bool ViolatesRuleMaxWorkedDaysPerWeek(PlanningRule2 rule, AnomalousBandShiftRow anomalousShift, CandidateEmployeeRow candidate)
        {
            var maxWeekWorkedDays = rule.GetConfiguration()["maxWeekWorkedDays"].AsInt();

            var shiftDay = anomalousShift.PlannedBandShift.DayDate;
            var fromDate = UtilDateTime.GetStartOfWeek(shiftDay);
            var toDate = UtilDateTime.GetEndOfWeek(shiftDay);

            var planned = _plannedBandShiftsData.AnomalousBandShiftsDataSource
                .Where(o => o.IdEmployee == candidate.Employee.Id && o.Day >= fromDate && o.Day <= toDate)
                .ToArray()
                .Length;

            return planned >= maxWeekWorkedDays;
        }

        /// <summary>
        /// Checks two gaps against distanceMinutes: from the end of the candidate's shift the day
        /// before to this shift's start, and from this shift's end to the next day's shift start.
        /// Each time is the band's time of day placed on the relevant date. For example, if the
        /// previous day ends at 22:00 and this shift starts at 06:00, the gap is 480 minutes, which
        /// violates a setting of 660.
        /// </summary>
        private bool ViolatesRuleMinimumShiftsDistanceMinutes(PlanningRule2 rule, AnomalousBandShiftRow anomalousShift, CandidateEmployeeRow candidate)
        {
            var minimumShiftsDistanceTimeMinutes = rule.GetConfiguration()["distanceMinutes"].AsInt();

            // IdShiftBand is read with .Value, so a null band id throws InvalidOperationException.
            var thisShift = _shiftBandsById[anomalousShift.PlannedBandShift.IdShiftBand!.Value];
            var thisShiftDayStartTime = anomalousShift.PlannedBandShift.DayDate.Add(thisShift.StartTime.TimeOfDay);
            var thisShiftDayEndTime = anomalousShift.PlannedBandShift.DayDate.Add(thisShift.EndTime.TimeOfDay);

            var dayBefore = anomalousShift.PlannedBandShift.DayDate.AddDays(-1);
            var dayBeforeIdShiftBand = _plannedBandShiftsData.GetPlannedIdBandShift(candidate.Employee.Id, dayBefore);
            if (dayBeforeIdShiftBand.HasValue) {
                var shiftOnDayBefore = _shiftBandsById[dayBeforeIdShiftBand.Value];
                var dayStartTimeShiftOnDayBefore = dayBefore.Add(shiftOnDayBefore.EndTime.TimeOfDay);
                var shiftsDistanceMinutes = (int)(thisShiftDayStartTime - dayStartTimeShiftOnDayBefore).TotalMinutes;
                if (shiftsDistanceMinutes < minimumShiftsDistanceTimeMinutes) {
                    return true;
                }
            }

            var dayAfter = anomalousShift.PlannedBandShift.DayDate.AddDays(1);
            var dayAfterIdShiftBand = _plannedBandShiftsData.GetPlannedIdBandShift(candidate.Employee.Id, dayAfter);
            if (dayAfterIdShiftBand.HasValue) {
                var shiftOnDayAfter = _shiftBandsById[dayAfterIdShiftBand.Value];
                var dayEndTimeShiftOnDayAfter = dayAfter.Add(shiftOnDayAfter.StartTime.TimeOfDay);
                var shiftsDistanceMinutes = (int)(dayEndTimeShiftOnDayAfter - thisShiftDayEndTime).TotalMinutes;
                if (shiftsDistanceMinutes < minimumShiftsDistanceTimeMinutes) {
                    return true;
                }
            }

            return false;

        }


        /// <summary>
        /// Gets or creates the employee's list and then appends the day. The same day can be stored
        /// twice, and the lookup below still works.
        /// </summary>
        private static void StoreEmployeeAssignedOnDay(long idEmployee, DateTime day, Dictionary<long, List<DateTime>> dic)
        {
            List<DateTime> assignedDays;
            if (dic.ContainsKey(idEmployee)) {
                assignedDays = dic[idEmployee];
            } else {
                assignedDays = new List<DateTime>();
                dic.Add(idEmployee, assignedDays);
            }
            assignedDays.Add(day);
        }

        /// <summary>
        /// Matches the exact DateTime, so a day stored with a time part does not equal the same
        /// date at midnight.
        /// </summary>
        private static bool IsEmployeeAssignedOnDay(long idEmployee, DateTime day, Dictionary<long, List<DateTime>> dic)
        {
            if (dic.ContainsKey(idEmployee)) {
                return dic[idEmployee].Contains(day);
            } else {
                return false;
            }
        }
    }
}
