/*
 * Lets a user repair anomalous planned shifts by assigning each one to a candidate employee and
 * then saving the assignments. Loading stores the period and planning keys, fetches repair data
 * over RPC, then builds shift rows and a ranked list of all candidate employees. The visible
 * candidate list is a filtered copy of that full list, refilled in place whenever the selected
 * shifts change. Manual assignment and removal keep the shift row and the employee's minute totals
 * in step. Reloading replaces the repair data and rebuilds the automatic assigner from the new
 * data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.Rpc.Planning.Data;
using Zenrinia.Spa.Rpc.Planning.PlannedShift;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.ViewModels;
using System.Linq;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts.RepairShiftAnomalies
{
    internal class RepairShiftAnomaliesViewModel : BaseViewModel
    {
        private readonly IAppCommonsService _appCommons;
        private readonly BaseVoicesSharedStateService _baseVoicesState;
        private readonly EmployeesSharedStateService _employeesState;
        private readonly PlanningSimulationsSharedStateService _planningSimulationsState;
        private readonly PlanningUnitsSharedStateService _planningUnitsState;
        private readonly IPlannedShiftRpc _plannedShiftRpc;


        /// <summary>
        /// Replaced by the RPC result on every load; it supplies the per-shift candidate ids used
        /// for filtering.
        /// </summary>
        private AnomalousShiftsRepairData _repairAnomaliesData = new AnomalousShiftsRepairData();
        /// <summary>
        /// Every candidate for the period, ranked and numbered; rebuilt from scratch on every load.
        /// </summary>
        private List<ShiftCandidateEmployeeRow> _gridAllCandidateEmployeesDataSource = new();
        /// <summary>
        /// A default instance until the first load, then recreated after each load with the freshly
        /// loaded data.
        /// </summary>
        private AutomaticAnomalousShiftsAssignation _automaticAnomalousShiftsAssignation = new();
        public PlannedShiftsCollection PlannedShiftsData { get; } = new();
        public List<ShiftCandidateEmployeeRow> VisibleCandidateEmployeesDataSource { get; } = new();
        /// <summary>
        /// Set by the view before calling FilterEmployeesByTargetShifts; an empty array shows every
        /// candidate.
        /// </summary>
        public long[] IdShiftsSelected { get; set; } = Array.Empty<long>();
        public Dictionary<long, Employee2> AllEmployeesById { get; private set; } = new();
        public bool IsShiftSelected { get; set; }
        public bool IsEmployeeSelected { get; set; }

        public RepairShiftAnomaliesViewModel(
            IAppCommonsService appCommons,

            BaseVoicesSharedStateService baseVoicesState,
            EmployeesSharedStateService employeesState,
            PlanningSimulationsSharedStateService planningSimulationsState,
            PlanningUnitsSharedStateService planningUnitsState,
            IPlannedShiftRpc plannedShiftRpc)
        {
            _appCommons = appCommons;
          
            _baseVoicesState = baseVoicesState;
            _employeesState = employeesState;
            _plannedShiftRpc = plannedShiftRpc;
            _planningSimulationsState = planningSimulationsState;
            _planningUnitsState = planningUnitsState;

        }



        protected override async Task OnInitAsync() => await base.OnInitAsync();



        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public long IdPlanningUnit { get; set; }
        public long IdPlanningConfiguration { get; set; }
        public long? IdPlanningSimulation { get; set; }



        /// <summary>
        /// FromDate must be set before loading, because its month sets the day count used to scale
        /// contract hours.
        /// </summary>
        public async Task InitDataAndLoadShiftRepairsData(long idPlanningUnit, long? idPlanningSimulation, DateTime periodStart, DateTime periodEnd, long idPlanningConfiguration)
        {
            IdPlanningUnit = idPlanningUnit;
            IdPlanningSimulation = idPlanningSimulation;
            IdPlanningConfiguration = idPlanningConfiguration;
            FromDate = periodStart;
            ToDate = periodEnd;

            await LoadShiftsRepairDataAsync();
        }

        /// <summary>
        /// Guarda las asignaciones de los empleados en los turnos indicados
        /// </summary>
        /// <returns></returns>
        public async Task SaveAssignedShiftsAsync()
        {
            // Unassigned rows are left out, so they are not sent; for example, rows 10→5 and
            // 11→none send only {10: 5}. ToDictionary throws if two rows share an IdPlannedShift.
            Dictionary<long, long> idPlannedShiftIdEmployee = PlannedShiftsData.AnomalousShiftsDataSource
                .Where(o => o.IdEmployee.HasValue)
                .ToDictionary(o => o.IdPlannedShift, o => o.IdEmployee!.Value);
            await _plannedShiftRpc.AssignPlannedShiftsToEmployeesAsync(idPlannedShiftIdEmployee);
        }

        /// <summary>
        /// Recarga los datos de turnos y empleados
        /// </summary>
        /// <returns></returns>
        public async Task ReloadDataAsync() => await LoadShiftsRepairDataAsync();


        /// <summary>
        /// The caller must pass the shift's current holder; idEmployee is not compared with
        /// shift.IdEmployee. Single throws if the employee is not among the loaded candidates, and
        /// this check runs even when the shift turns out to be unassigned.
        /// </summary>
        public void RemoveAnomalousShiftFromEmployee(long idPlannedShift, long idEmployee)
        {
            // The employee is looked up in the full candidate list, so a holder hidden by the
            // shift filter is still found.
            ShiftCandidateEmployeeRow? employee = _gridAllCandidateEmployeesDataSource.Where(o => o.Id == idEmployee).Single();
            AnomalousShiftRow shift = GetAnomalousShiftRow(idPlannedShift);

            // The pattern catches both null and a zero or negative id.
            if (shift.IdEmployee is not > 0)
            {
                return; //Ya está sin asignar
            }

            // Takes the shift's duration off the employee's total and off the week that holds the
            // shift's start date.
            employee.RemovePlannedShiftTime(shift);
            shift.IdEmployee = null;
            shift.EmployeeName = string.Empty;
        }

        public void RemoveAllEmployeesFromShifts()
        {
            // Removal changes only row properties, not the collection, so iterating with foreach
            // here is allowed.
            foreach (AnomalousShiftRow shift in PlannedShiftsData.AnomalousShiftsDataSource)
            {
                if(shift.IdEmployee is > 0)
                {
                    RemoveAnomalousShiftFromEmployee(shift.Id, shift.IdEmployee.Value);
                }
            }
        }

        /// <summary>
        /// Shift and employee are both looked up before anything changes, so an unknown id throws
        /// with no side effects. The new employee must be in the visible list, so a candidate
        /// hidden by the current filter cannot be assigned.
        /// </summary>
        public void AssignAnomalousShiftToEmployee(long idPlannedShift, long idEmployee)
        {
            var shift = GetAnomalousShiftRow(idPlannedShift);
            ShiftCandidateEmployeeRow employee;

            if (shift.IdEmployee == idEmployee)
            {
                return; //El turno ya está asignado a ese empleado
            }
            else
            {
                employee = GetCandidateEmployeeRow(idEmployee);
            }

            // The previous holder is released first so its totals no longer count this shift.
            if (shift.IdEmployee is > 0)
            {
                RemoveAnomalousShiftFromEmployee(idPlannedShift, shift.IdEmployee.Value);
            }

            // Employee.Id equals the row Id, because PopulateDataAsync builds both from the same
            // employee.
            shift.IdEmployee = employee.Employee.Id;
            shift.EmployeeName = employee.Name;

            employee.AddPlannedShiftTime(shift);
        }

        public void AssignAutomaticallyEmployeesToAnomalousShifts()
        {
            _automaticAnomalousShiftsAssignation.ProcessAutomaticAssignment();
            // The assigner changes rows directly, so the view must be told to refresh.
            NotifyDataChanged();
        }

        //---- PRIVADO

        //Devuelve el empleado a través de su id en la lista visible
        private ShiftCandidateEmployeeRow GetCandidateEmployeeRow(long idEmployee)
            => VisibleCandidateEmployeesDataSource.Where(o => o.Id == idEmployee).Single();

        //Devuelve el turno anómalo buscado por su id en la lista global
        private AnomalousShiftRow GetAnomalousShiftRow(long idPlannedShift)
            => PlannedShiftsData.AnomalousShiftsDataSource.Where(o => o.Id == idPlannedShift).Single();

        private async Task LoadShiftsRepairDataAsync()
        {
                var repairData = await _plannedShiftRpc.GetAnomalousShiftsRepairDataAsync(IdPlanningUnit, IdPlanningSimulation, FromDate, ToDate, IdPlanningConfiguration);
                await PopulateDataAsync(repairData);

                // Created only after PopulateDataAsync, because that method replaces
                // _repairAnomaliesData and rebuilds the rows the assigner receives.
                _automaticAnomalousShiftsAssignation = new(_repairAnomaliesData, PlannedShiftsData, VisibleCandidateEmployeesDataSource);
        }
    

        /// <summary>
        /// Builds one row per anomalous shift and one row per candidate employee, ranks the
        /// candidates, then refreshes the visible list.
        /// </summary>
        private async Task PopulateDataAsync(AnomalousShiftsRepairData data)
        {
            _repairAnomaliesData = data;

            PlannedShift2[] shifts = data.Anomalies.OrderBy(o => o.FromDateTime.Date).ToArray();

            // Clearing first keeps a reload from duplicating rows.
            PlannedShiftsData.AnomalousShiftsDataSource.Clear();
            // The second sort, on the full start time, sets the final order. A shift from 08:00 to
            // 14:00 is described as "08:00-14:00".
            foreach (PlannedShift2 shift in shifts.OrderBy(o => o.FromDateTime))
            {
                AnomalousShiftRow row = new AnomalousShiftRow()
                {
                    Id = shift.Id,
                    PlannedShift = shift,
                    IdPlannedShift = shift.Id,
                    Day = shift.FromDateTime.Date,
                    ShiftDescription = $"{shift.FromDateTime:HH:mm}-{shift.ToDateTime:HH:mm}",
                };
                PlannedShiftsData.AnomalousShiftsDataSource.Add(row);
            }

            // Maps planning unit ids to a distance in meters; it is used below to set each
            // employee's DistanceKm.
            var distanceToPlanningUnit= data.PlanningUnitsWithDistanceMeters;

            // Days in the month of FromDate, for example 31 for January.
            int daysCount = DateTime.DaysInMonth(FromDate.Year, FromDate.Month);
            var employees = await _employeesState.GetEntitiesAsync();
            Dictionary<long, Employee2> employeesById = employees.ToDictionary(o => o.Id);
            long[] idSortedEmployees = data.IdSortedEmployees;
            // Keeps only the ids in IdSortedEmployees, in that order; an id missing from the
            // employee state throws KeyNotFoundException.
            employees = idSortedEmployees.Select(id => employeesById[id]).ToArray();

            var planningUnitsById = (await _planningUnitsState.GetEntitiesAsync()).ToDictionary(o => o.Id);

            _gridAllCandidateEmployeesDataSource = new();
            foreach (Employee2 employee in employees)
            {
                // Throws if the employee has no planning unit, and the unit must exist in both the
                // planning-unit state and the distance map.
                long idPlanningUnit = employee.IdPlanningUnit!.Value;
                PlanningUnit2 planningUnit = planningUnitsById[(long) employee.IdPlanningUnit];

                // Scales the weekly contract to the month; multiplying first keeps precision. With
                // 2400 weekly minutes over 31 days the result is 74400 / 7 = 10628 after
                // truncation.
                int contractHoursMinutes = employee.ContractualHoursAsMinutes * daysCount / 7;
                // Sums the employee's planned minutes for each week; the indexer throws if the
                // employee has no entry.
                int plannedHoursMinutes = data.PlannedWeekHoursAsMinutes[employee.Id].Sum();
                var row = new ShiftCandidateEmployeeRow()
                {
                    Id = employee.Id,
                    Order = 0,
                    Employee = employee,
                    DistanceKm= distanceToPlanningUnit[idPlanningUnit]/1000,
                    PlanningUnit= planningUnit.Name,
                    Name = $"{employee.GetLastFirstName()} [{employee.Id}]",
                    ContractHoursMinutes = contractHoursMinutes,
                    PlannedHoursMinutes = plannedHoursMinutes,
                };

                // The per-week minutes are kept so that later assignments can be charged to the
                // right week and checked against the weekly contract.
                row.SetWeeksPlannedTime(data.PlannedWeekHoursAsMinutes[employee.Id], data.Weeks);

                _gridAllCandidateEmployeesDataSource.Add(row);
            }

            // Ranks by most available minutes, then larger contract, nearer unit, then name. For
            // example, 600 available ranks above 300, whatever the distance.
            _gridAllCandidateEmployeesDataSource = _gridAllCandidateEmployeesDataSource
                .OrderByDescending(o => o.HoursAvailableAsMinutes)
                .ThenByDescending (o => o.ContractHoursMinutes)
                .ThenBy(o => o.DistanceKm)
                .ThenBy(o => o.Name)
                .ToList();

            // Order is a 1-based rank that the grid sorts on. It stays fixed after manual
            // assignments until the next load.
            for (int i = 0; i < _gridAllCandidateEmployeesDataSource.Count; i++)
            {
                _gridAllCandidateEmployeesDataSource[i].Order = i + 1;
            }

            // The visible list must be rebuilt here, because it still refers to rows from the
            // replaced full list.
            FilterEmployeesByTargetShifts();
        }
        /// <summary>
        /// Public so the view can call it again after changing IdShiftsSelected; it then raises a
        /// change notification.
        /// </summary>
        public void FilterEmployeesByTargetShifts()
        {
            if (IdShiftsSelected.Length == 0)
            {
                VisibleCandidateEmployeesDataSource.Clear();
                VisibleCandidateEmployeesDataSource.AddRange(_gridAllCandidateEmployeesDataSource);
            }
            else
            {
                var idCompatibleEmployees = new List<long>();
                bool isFirstCandidateList = true;

                foreach(long idShift in IdShiftsSelected)
                {
                    // The visible set is the intersection of the candidate lists of the selected
                    // shifts. Shifts that have no entry are skipped, so when none of them has one
                    // the list ends up empty. A shift whose candidate list is empty leaves the
                    // running set empty, and it stays empty for the following shifts.
                    if (_repairAnomaliesData.IdEmployeesForAnomaly.ContainsKey(idShift))
                    {
                        var idCandidates = _repairAnomaliesData.IdEmployeesForAnomaly[idShift];
                        if (isFirstCandidateList)
                        {
                            isFirstCandidateList = false;
                            idCompatibleEmployees.AddRange(idCandidates);
                        }
                        else
                        {
                            // Iterating over a copy lets entries be removed from the list during
                            // the loop.
                            foreach (long idCompatibleEmployee in idCompatibleEmployees.ToArray())
                            {
                                if (!idCandidates.Contains(idCompatibleEmployee))
                                {
                                    idCompatibleEmployees.Remove(idCompatibleEmployee);
                                }
                            }
                        }
                    }
                }

                // Filtering the full list keeps the ranking order in the visible list.
                var candidatesForSelectedShifts = _gridAllCandidateEmployeesDataSource.Where(o => idCompatibleEmployees.Contains(o.Employee.Id)).ToList();

                VisibleCandidateEmployeesDataSource.Clear();
                VisibleCandidateEmployeesDataSource.AddRange(candidatesForSelectedShifts);
            }

            NotifyDataChanged();
        }
    }
}
