/*
 * Drives a monthly band-shift planning screen. At init it loads employees, planning simulations,
 * shift bands, base voices and planning units from shared state services. It then fetches the
 * planned band shifts for the selected planning unit, simulation and month through the RPC and
 * files them into CascadeData.PlanningData. Selection setters and month or year navigation all
 * lead to LoadPlannedBandShiftsAsync, which does nothing until a planning unit is selected and
 * drops any response whose selection or period changed while the request was pending. Period
 * changes go through SetPeriodIfIsVisiblePeriodAsync, which restores the previous month and year
 * if the load fails. Saving, deleting and adding external employees call the RPC and then update
 * the in-memory planning data and its change tracking.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlannedBandShift;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.Data;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings
{

    internal class BandShiftsPlanningsViewModel : BaseViewModel
    {

        private readonly IAppCommonsService _appCommons;
        private readonly BaseVoicesSharedStateService _baseVoicesState;
        private readonly EmployeesSharedStateService _employeesState;
        private readonly ShiftBandsSharedStateService _shiftBandsSharedState;
        private readonly PlanningSimulationsSharedStateService _planningSimulationsState;
        private readonly PlanningUnitsSharedStateService _planningUnitsState;
        private readonly IPlannedBandShiftRpc _plannedBandShiftRpc;

        /// <summary>
        /// Year and month of the shown period, starting at today's; they change only in
        /// SetPeriodIfIsVisiblePeriodAsync, which also recomputes CascadeData's StartPeriod and
        /// EndPeriod through UpdatePeriod.
        /// </summary>
        private int _selectedYear = UtilDateTime.Today.Year;
        private int _selectedMonth = UtilDateTime.Today.Month;

        public List<ValueLabelItem> MonthsItems { get; set; } = new List<ValueLabelItem>();
        /// <summary>
        /// Replaced as a whole by SetAllEmployees; the indexer lookups in GetBandShiftInfo and
        /// AddExternalEmployee rely on every planned employee being present here.
        /// </summary>
        public Dictionary<long, Employee2> AllEmployeesById { get; private set; } = new Dictionary<long, Employee2>();
        public IEnumerable<LongValueLabel> PlanningSimulations { get; private set; } = Enumerable.Empty<LongValueLabel>();
        /// <summary>
        /// Empty default that members read until OnInitAsync replaces it with an instance built
        /// from the loaded shift bands, base voices and planning units.
        /// </summary>
        public BandShiftsPlanningsCascadeData CascadeData { get; set; } = new BandShiftsPlanningsCascadeData();

        public BandShiftsPlanningsViewModel(
            IAppCommonsService appCommons,
            BaseVoicesSharedStateService baseVoicesState,
            EmployeesSharedStateService employeesState,
            PlanningSimulationsSharedStateService planningSimulationsState,
            PlanningUnitsSharedStateService planningUnitsState,
            ShiftBandsSharedStateService shiftBandsSharedState,
            IPlannedBandShiftRpc plannedBandShiftRpc)
        {

            _appCommons = appCommons;
            _baseVoicesState = baseVoicesState;
            _employeesState = employeesState;
            _plannedBandShiftRpc = plannedBandShiftRpc;
            _planningSimulationsState = planningSimulationsState;
            _planningUnitsState = planningUnitsState;
            _shiftBandsSharedState = shiftBandsSharedState;
        }

        protected override async Task OnInitAsync()
        {

            await base.OnInitAsync();

            // Employees must be loaded before any planned band shifts, because
            // LoadPlannedBandShiftsAsync sorts by their names and drops shifts of employees
            // missing from AllEmployeesById.
            var employees = await _employeesState.GetEntitiesAsync();
            SetAllEmployees(employees);

            await LoadPlanningSimulationsAsync();

            // Subscribed only after the first load, so later changes to the simulations state
            // reload the list and refresh the view.
            _planningSimulationsState.Subscribe(HandlePlanningSimulationsStateChanged);

            var shiftBands = await _shiftBandsSharedState.GetEntitiesAsync();
            var shiftBandItems = shiftBands.ToValueLabels(false);

            var baseVoices = await _baseVoicesState.GetEntitiesAsync();

            var planningUnits = await _planningUnitsState.GetEntitiesAsync();

            // HandleDataChanged is passed as the callback so edits inside the cascade data notify
            // this view model.
            CascadeData = new BandShiftsPlanningsCascadeData(shiftBandItems, baseVoices, planningUnits, HandleDataChanged);

            // Returns without a request while no planning unit is selected.
            await LoadPlannedBandShiftsAsync();
        }

        public int SelectedYear => _selectedYear;

        public int SelectedMonth => _selectedMonth;

        public long? IdSelectedPlanningUnit { get; private set; }

        public long? IdSelectedPlanningSimulation { get; private set; }

        public bool HasChanges()
        {
            return CascadeData.PlanningData.HasChanges();
        }

        /// <summary>
        /// Anomalous shifts are the planned band shifts with no employee, collected by
        /// LoadPlannedBandShiftsAsync.
        /// </summary>
        public bool HasAnomalousShifts => CascadeData.PlanningData.AnomalousBandShifts.Any();

        public static string GetShiftBandDescription(LongValueLabel item)
        {
            // Casts the item's Tag; an item whose Tag is not a ShiftBand2 throws
            // InvalidCastException.
            return ((ShiftBand2)item.Tag).GetEntityDescription();
        }

        private void HandleDataChanged()
        {
            // The returned task is not awaited, so the notification runs without blocking the
            // caller.
            NotifyDataChangedAsync();
        }

        private async Task HandlePlanningSimulationsStateChanged(StateChangedEventArgs args)
        {
            await LoadPlanningSimulationsAsync();
            NotifyDataChanged();
        }

        /// <summary>
        /// Se devuelve una lista de cadenas con el nº de turnos anómalos (sin
        /// empleado asignado) por banda
        /// que hay en la fecha día/mes/año actual que se está tratando.
        /// </summary>
        /// <param name="day">El día sobre el que consultar.</param>
        /// <returns>Lista de cadenas con el nº de turnos anómalos que hay en la fecha día/mes/año actual que se está tratando.</returns>
        public List<string> GetAnomalousShiftsDescription(int day)
        {

            var anomalousShiftsDescription = new List<string>();

            // Counts anomalous shifts per band id for the given day. Only the day number is
            // compared, so this relies on AnomalousBandShifts holding a single month. Example: two
            // shifts on day 5 for band 7 and one for band 9 give {7: 2, 9: 1}.
            var anomalousShiftsByIdBandShift = (
                from o in CascadeData.PlanningData.AnomalousBandShifts
                where o.DayDate.Date.Day == day
                group o by o.IdShiftBand!.Value into a
                select new { IdBandShift = a.Key, Count = a.Count() }
            ).ToDictionary(o => o.IdBandShift, o => o.Count);

            // Iterating ShiftBands keeps the output in band order and leaves out bands with no
            // anomalies, producing entries such as "2 x Label".
            foreach (var shiftBand in CascadeData.ShiftBands)
            {
                if (anomalousShiftsByIdBandShift.TryGetValue(shiftBand.Value!.Value, out int count))
                {
                    anomalousShiftsDescription.Add($"{count} x {shiftBand.Label}");
                }
            }

            return anomalousShiftsDescription;
        }

        /// <summary>
        /// Devuelve el nombre del empleado, la descripción de la banda
        /// y la unidad de planificación en la que está trabajando.
        /// </summary>
        /// <param name="plannedBandShift">Un turno con banda asociado.</param>
        /// <returns>El nombre del empleado, la descripción de la banda
        /// y la unidad de planificación en la que está trabajando.</returns>
        public ExternalBandShiftInfo GetBandShiftInfo(PlannedBandShift2 plannedBandShift)
        {

            // Falls back to "??" when the shift's band or planning unit is not among the loaded
            // items.
            var shiftBand = CascadeData.ShiftBands.Where(o => o.Value == plannedBandShift.IdShiftBand!.Value).Select(o => o.Label).FirstOrDefault() ?? "??";

            var planningUnit = CascadeData.PlanningUnits.TryGetValue(plannedBandShift.IdPlanningUnit, out var o) ? o.Name : "??";

            // The indexer throws KeyNotFoundException if the employee is not in AllEmployeesById,
            // and IdEmployee must not be null.
            var employeeName = AllEmployeesById[plannedBandShift.IdEmployee!.Value].GetLastFirstName();

            return new ExternalBandShiftInfo(employeeName, shiftBand, planningUnit);
        }

        /// <summary>
        /// Declared async void, so callers cannot await completion; failures of the RPC are caught
        /// below and shown as a toast.
        /// </summary>
        public async void AddExternalEmployee(long idEmployee)
        {

            // Skips employees already planned, unknown employees, and calls made while no planning
            // unit is selected.
            if (CascadeData.PlanningData.PlanningDataByIdEmployee.ContainsKey(idEmployee) || !AllEmployeesById.ContainsKey(idEmployee) || IdSelectedPlanningUnit == null)
            {
                return;
            }

            var employee = AllEmployeesById[idEmployee];

            var employeePlanningData = new EmployeePlanningData(employee);
            // Registered before the RPC, so a repeated call while the request is pending hits the
            // ContainsKey guard; the entry is removed again on failure.
            CascadeData.PlanningData.PlanningDataByIdEmployee.Add(employee.Id, employeePlanningData);

            try
            {
                // Queries with the employee's own company rather than the app context company, for
                // the current period and selection.
                var data = await _plannedBandShiftRpc.GetEmployeePlannedBandShiftsAsync(employee.IdCompany, idEmployee, IdSelectedPlanningUnit!.Value, IdSelectedPlanningSimulation, CascadeData.StartPeriod, CascadeData.EndPeriod);

                foreach (var plannedBandShift in data.PlannedBandShifts)
                {
                    employeePlanningData.AddPlannedBandShift(plannedBandShift.DayDate, plannedBandShift);
                }

                // Overwrites any earlier absence proofs and external shifts stored for this
                // employee.
                CascadeData.PlanningData.AbsenceProofsByIdEmployee[idEmployee] = data.AbsenceProofs.ToList();

                CascadeData.PlanningData.ExternalBandShiftsByIdEmployee[idEmployee] = data.PlannedExternalBandShifts.ToList();
            }
            catch (Exception)
            {
                CascadeData.PlanningData.PlanningDataByIdEmployee.Remove(idEmployee);
                _appCommons.ApplicationStateFacade.ShowToastError(AppStrings.Error_LoadDataError);
            }

            // Notifies on both success and failure so the view drops or shows the added row.
            NotifyDataChanged();
        }

        public Employee2[] GetSortedEmployeesWithPlanningData()
        {
            // Ordered by last-then-first name, the same form used in GetBandShiftInfo.
            return CascadeData.PlanningData.PlanningDataByIdEmployee.Select(o => o.Value.Employee).OrderBy(o => o.GetLastFirstName()).ToArray();
        }

        public List<string> GetSummaryForDay(int day)
        {
            var result = new List<string>();

            // Throws ArgumentOutOfRangeException when the day does not exist in the selected
            // month, for example day 31 in April.
            var date = new DateTime(SelectedYear, SelectedMonth, day);

            // Gathers every employee's shifts for the date, skips shifts without a band, and
            // groups the rest by band id; each band with shifts then yields "count x label" in
            // ShiftBands order.
            var plannedBandShiftsByIdBandShift = (
                from o in (
                    from o in CascadeData.PlanningData.PlanningDataByIdEmployee.SelectMany(o => o.Value.GetPlannedBandShifts(date)).ToArray()
                    where o.IdShiftBand.HasValue
                    select o)
                group o by o.IdShiftBand!.Value into a
                select new { IdBandShift = a.Key, PlannedBandShifts = a.ToArray() }
            ).ToDictionary(o => o.IdBandShift, o => o.PlannedBandShifts);

            foreach (var shiftBand in CascadeData.ShiftBands)
            {
                if (plannedBandShiftsByIdBandShift.TryGetValue(shiftBand.Value!.Value, out var plannedBandShifts))
                {
                    result.Add($"{plannedBandShifts.Length} x {shiftBand.Label}");
                }
            }
            return result;
        }

        public void SetAllEmployees(IEnumerable<Employee2> employees)
        {
            // ToDictionary throws on duplicate employee ids.
            AllEmployeesById = employees.ToDictionary(o => o.Id);
        }

        public void SetIdSelectedPlanningUnit(long? idSelectedPlanningUnit)
        {
            IdSelectedPlanningUnit = idSelectedPlanningUnit;
            // Loads without awaiting; errors are reported as a toast by the wrapper below.
            LoadPlannedBandShiftsInBackground();
        }

        /// <summary>
        /// Declared async void so it can run from a synchronous setter; the catch keeps load
        /// failures from escaping as unhandled exceptions.
        /// </summary>
        private async void LoadPlannedBandShiftsInBackground()
        {
            try
            {
                await LoadPlannedBandShiftsAsync();
            }
            catch (Exception)
            {
                _appCommons.ApplicationStateFacade.ShowToastError(AppStrings.Error_LoadDataError);
            }
        }

        public async Task SetIdSelectedPlanningSimulationAsync(long? idSelectedPlanningSimulation)
        {

            IdSelectedPlanningSimulation = idSelectedPlanningSimulation;

            // SingleOrDefault throws if several simulations share the same value; an unknown id
            // yields null.
            var planningSimulation = PlanningSimulations.Where(o => o.Value == idSelectedPlanningSimulation).Select(o => o.GetTag<PlanningSimulation2>()).SingleOrDefault();

            if (planningSimulation != null)
            {
                // Moves to the first day of the simulation's starting month, e.g. a FromDate on
                // the 17th gives the 1st of that month.
                var periodDate = new DateTime(planningSimulation.FromDate.Year, planningSimulation.FromDate.Month, 1);

                // Inside the visible range this sets the period and already reloads; outside it
                // leaves the period unchanged and loads nothing, hence the explicit load below.
                await SetPeriodIfIsVisiblePeriodAsync(periodDate);

                if (!StaticSettings.IsInDefaultVisiblePeriodDate(periodDate))
                {
                    await LoadPlannedBandShiftsAsync();
                }
            }
            else
            {
                await LoadPlannedBandShiftsAsync();
            }
        }

        public async Task MoveToNextMonthAsync()
        {
            await ShiftMonthsPeriodAsync(1);
        }

        public async Task MoveToPreviousMonthAsync()
        {
            await ShiftMonthsPeriodAsync(-1);
        }

        public async Task MoveToMonthAsync(int month)
        {

            // Choosing the current month does nothing; a month outside 1 to 12 makes the DateTime
            // constructor throw.
            if (SelectedMonth == month)
            {
                return;
            }

            var periodDate = new DateTime(SelectedYear, month, 1);
            await SetPeriodIfIsVisiblePeriodAsync(periodDate);
        }

        public async Task MoveToYearAsync(int year)
        {

            // Same guard as MoveToMonthAsync, keeping the current month and moving to the first of
            // it in the new year.
            if (SelectedYear == year)
            {
                return;
            }

            var periodDate = new DateTime(year, SelectedMonth, 1);

            await SetPeriodIfIsVisiblePeriodAsync(periodDate);
        }

        public async Task ReloadDataAsync()
        {
            await LoadPlannedBandShiftsAsync();
        }

        public List<PlannedBandShift2> GetAllPlannedBandShifts()
        {
            // External shifts come first in the result, followed by this planning's own shifts.
            var externalPlannedBandShifts = CascadeData.PlanningData.ExternalBandShiftsByIdEmployee.SelectMany(o => o.Value).ToArray();
            var plannedBandShifts = CascadeData.PlanningData.GetAllPlannedBandShifts();

            var result = new List<PlannedBandShift2>();
            result.AddRange(externalPlannedBandShifts);
            result.AddRange(plannedBandShifts);

            return result;
        }

        private async Task LoadPlanningSimulationsAsync()
        {
            var planningSimulations = await _planningSimulationsState.GetEntitiesAsync();
            PlanningSimulations = planningSimulations.ToValueLabels();
        }

        /// <summary>
        /// Returns an empty string for a null or unknown id, so those groups sort before named
        /// employees.
        /// </summary>
        private string GetEmployeeFullName(long? id)
        {
            if (id.HasValue && AllEmployeesById.ContainsKey(id.Value))
            {
                return AllEmployeesById[id.Value].GetFullName();
            }
            return string.Empty;
        }

        private async Task SetPeriodIfIsVisiblePeriodAsync(DateTime periodDate)
        {

            // Periods outside the visible range keep the current period; a warning is shown only
            // when the date is before the minimum, later dates are ignored silently.
            if (!StaticSettings.IsInDefaultVisiblePeriodDate(periodDate))
            {

                if (periodDate < StaticSettings.DefaultMinimumDate)
                {
                    _appCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_DataOutOfOnlinePeriod, ToastMessageType.Warning);
                }

                return;
            }

            // Kept so the period can be restored if updating or loading fails.
            var oldSelectedMonth = _selectedMonth;
            var oldSelectedYear = _selectedYear;

            _selectedMonth = periodDate.Month;
            _selectedYear = periodDate.Year;

            try
            {
                UpdatePeriod();
                await LoadPlannedBandShiftsAsync();
            }
            catch
            {
                _selectedMonth = oldSelectedMonth;
                _selectedYear = oldSelectedYear;
                UpdatePeriod();
                // After restoring the old period and recomputing CascadeData's dates, the
                // exception is rethrown so callers still see the failure.
                throw;
            }
        }

        private async Task ShiftMonthsPeriodAsync(int months)
        {
            // AddMonths handles year changes, e.g. December plus one gives January of the next
            // year.
            var periodDate = new DateTime(SelectedYear, SelectedMonth, 1).AddMonths(months);
            await SetPeriodIfIsVisiblePeriodAsync(periodDate);
        }

        private void UpdatePeriod()
        {
            CascadeData.StartPeriod = new DateTime(SelectedYear, SelectedMonth, 1);
            // EndPeriod is derived from StartPeriod, so the stale-response check below only needs
            // to compare StartPeriod.
            CascadeData.EndPeriod = UtilDateTime.GetEndOfMonth(CascadeData.StartPeriod);
            NotifyDataChangedAsync();
        }

        private async Task LoadPlannedBandShiftsAsync()
        {

            // With no planning unit selected the current planning data is left as it is.
            if (IdSelectedPlanningUnit == null)
            {
                return;
            }

            // Selection and period are captured before the await so the response can be matched
            // against them afterwards.
            var idPlanningUnit = IdSelectedPlanningUnit!.Value;
            var idPlanningSimulation = IdSelectedPlanningSimulation;
            var startPeriod = CascadeData.StartPeriod;

            GetPlannedBandShiftsResult data = await _plannedBandShiftRpc.GetPlannedBandShiftsAsync(_appCommons.AppContext.IdCompany, idPlanningUnit, idPlanningSimulation, startPeriod, CascadeData.EndPeriod);

            // Drops the response when the unit, simulation or period changed during the request,
            // so an older request cannot overwrite data for a newer selection.
            if (idPlanningUnit != IdSelectedPlanningUnit || idPlanningSimulation != IdSelectedPlanningSimulation || startPeriod != CascadeData.StartPeriod)
            {
                return;
            }

            // Groups by nullable employee id and orders the groups by employee full name.
            var plannedBandShiftsGroupedByIdEmployee = data.PlannedBandShifts.GroupBy(o => o.IdEmployee).OrderBy(o => GetEmployeeFullName(o.Key)).ToArray();

            var planningData = CascadeData.PlanningData;

            // Existing planning data is cleared before the new shifts are added.
            planningData.ClearData();

            foreach (var g in plannedBandShiftsGroupedByIdEmployee)
            {

                // Shifts without an employee go to the anomalous list instead of an employee row.
                if (g.Key == null)
                {
                    planningData.AnomalousBandShifts.AddRange(g);
                    continue;
                }

                // Shifts of employees missing from AllEmployeesById are dropped.
                if (AllEmployeesById.TryGetValue(g.Key.Value, out Employee2? employee))
                {

                    var employeePlanningData = planningData.GetOrCreateEmployeePlanningData(employee);

                    foreach (var plannedBandShift in g)
                    {
                        employeePlanningData.AddPlannedBandShift(plannedBandShift.DayDate, plannedBandShift);
                    }
                }
            }

            // Marks the loaded state as the baseline, so HasChanges reports only later edits.
            planningData.AcceptChanges();

            planningData.AbsenceProofsByIdEmployee = data.AbsenceProofs.GroupBy(o => o.IdEmployee).ToDictionary(o => o.Key, o => o.ToList());

            // IdEmployee is dereferenced, so an external shift without an employee throws here.
            planningData.ExternalBandShiftsByIdEmployee = data.PlannedExternalBandShifts.GroupBy(o => o.IdEmployee!.Value).ToDictionary(o => o.Key, o => o.ToList());

            // Clears the row selection, since the rows may no longer match.
            CascadeData.SelectIdEmployeeRow(null);
            await NotifyDataChangedAsync();
        }

        public async Task DeleteOrRemoveExternalBandShiftAsync(PlannedBandShift2 plannedBandShift)
        {
            // Read before the constrained branch clears IdEmployee, so the local entry can still
            // be found afterwards.
            var idEmployee = plannedBandShift.IdEmployee!.Value;

            // Constrained shifts are kept on the server but unassigned and saved; other shifts are
            // deleted by id.
            if (plannedBandShift.Constrained)
            {
                plannedBandShift.IdEmployee = null;
                await _plannedBandShiftRpc.SavePlannedBandShiftAsync(plannedBandShift);
            }
            else
            {
                await _plannedBandShiftRpc.DeletePlannedBandShiftAsync(plannedBandShift.Id);
            }

            // The indexer throws if no external shifts are stored for this employee.
            CascadeData.PlanningData.ExternalBandShiftsByIdEmployee[idEmployee].Remove(plannedBandShift);
        }

        public async Task DeleteCurrentPlanningAsync()
        {

            if (IdSelectedPlanningUnit == null)
            {
                return;
            }

            // Deletes the whole period on the server only; the local planning data is not changed
            // here.
            await _plannedBandShiftRpc.DeletePlannedBandShiftsAsync(IdSelectedPlanningUnit.Value, IdSelectedPlanningSimulation, CascadeData.StartPeriod, CascadeData.EndPeriod);
        }

        public async Task SaveAllDataAsync()
        {

            // Throws InvalidOperationException when no planning unit is selected.
            var idPlanningUnit = IdSelectedPlanningUnit!.Value;
            var startPeriod = CascadeData.StartPeriod;
            var endPeriod = CascadeData.EndPeriod;
            var plannedBandShifts = CascadeData.PlanningData.GetAllPlannedBandShifts();

            foreach (var plannedBandShift in plannedBandShifts)
            {

                // An Id of 0 marks a shift not yet saved; it gets the domain, unit and simulation
                // before the save.
                if (plannedBandShift.Id == 0)
                {
                    plannedBandShift.IdDomain = _appCommons.AppContext.IdDomain;
                    plannedBandShift.IdPlanningUnit = idPlanningUnit;
                    plannedBandShift.IdPlanningSimulation = IdSelectedPlanningSimulation;
                }
            }

            // Sends every shift of the period in one call together with its unit, simulation and
            // date range.
            await _plannedBandShiftRpc.SavePlannedBandShiftsForPeriodAsync(idPlanningUnit, IdSelectedPlanningSimulation, startPeriod, endPeriod, plannedBandShifts);

            CascadeData.SelectIdEmployeeRow(null);
            // Reached only if the save succeeds, so after a failed save HasChanges still reports
            // the unsaved edits.
            CascadeData.PlanningData.AcceptChanges();
        }
    }
}
