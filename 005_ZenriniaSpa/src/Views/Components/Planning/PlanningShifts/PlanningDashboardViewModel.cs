/*
 * Drives a monthly shift-planning dashboard. At init it loads employees, planning simulations,
 * base voices and planning units from shared state services, and builds a
 * PlanningDashboardCascadeData that holds the loaded period, the selected ids and the per-day
 * planning data. Changing the planning unit, simulation, month or year updates the selection and
 * reloads planned shifts, absence proofs, external shifts and holidays through IPlannedShiftRpc
 * into CascadeData.PlanningData. Saving sends every non-empty shift of the loaded month, stamped
 * with unit, simulation and domain, back in one call. Nothing loads until a planning unit has been
 * selected.
 */
using Gallerio.Zenrinia.Dto.Planning;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Planning.PlannedShift;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts;
internal class PlanningDashboardViewModel : BaseViewModel {
  private readonly IAppCommonsService _appCommons;
  private readonly BaseVoicesSharedStateService _baseVoicesState;
  private readonly EmployeesSharedStateService _employeesState;
  private readonly PlanningSimulationsSharedStateService _planningSimulationsState;
  private readonly PlanningUnitsSharedStateService _planningUnitsState;
  // Services.
  private readonly IPlannedShiftRpc _plannedShiftRpc;
  private readonly HolidaysSharedStateService _holidaysSharedStateService;
  // Properties.
  public int SelectedYear { get; private set; } = UtilDateTime.Today.Year;

  public List<ValueLabelItem> MonthsItems { get; set; } = new();
  public int SelectedMonth { get; private set; } = UtilDateTime.Today.Month;

  /// <summary>
  /// ToDictionary throws if two employees share an Id.
  /// </summary>
  public Dictionary<long, Employee2> AllEmployeesById { get; private set; } = new();
  /// <summary>
  /// Each item's tag holds the PlanningSimulation2, which SetIdSelectedPlanningSimulationAsync
  /// reads back to find the simulation's FromDate.
  /// </summary>
  public IEnumerable<LongValueLabel> PlanningSimulations { get; private set; } = Enumerable.Empty<LongValueLabel>();
  /// <summary>
  /// Replaced in OnInitAsync. Until then it is an empty instance, so members that read CascadeData
  /// work with empty data.
  /// </summary>
  public PlanningDashboardCascadeData CascadeData { get; set; } = new();

  public PlanningDashboardViewModel(IAppCommonsService appCommons,
                                    BaseVoicesSharedStateService baseVoicesState,
                                    EmployeesSharedStateService employeesState,
                                    PlanningSimulationsSharedStateService planningSimulationsState,
                                    PlanningUnitsSharedStateService planningUnitsState,
                                    HolidaysSharedStateService holidaysSharedStateService,
                                    IPlannedShiftRpc plannedShiftRpc) {
    _appCommons = appCommons;
    _baseVoicesState = baseVoicesState;
    _employeesState = employeesState;
    _plannedShiftRpc = plannedShiftRpc;
    _planningSimulationsState = planningSimulationsState;
    _planningUnitsState = planningUnitsState;
    _holidaysSharedStateService = holidaysSharedStateService;
  }
  // Methods.
  protected override async Task OnInitAsync() {
    await base.OnInitAsync();
    // The same employee collection is kept here and handed to CascadeData below, so both views of
    // the employees come from one fetch.
    var employees = await _employeesState.GetEntitiesAsync();
    SetAllEmployees(employees);
    // Simulation
    await LoadPlanningSimulationsAsync();
    // Subscribed after the first load, so later simulation state changes refresh
    // PlanningSimulations and re-render the view.
    _planningSimulationsState.Subscribe(HandlePlanningSimulationsStateChanged);

    // BaseVoices y PlanningUnits
    var baseVoices = await _baseVoicesState.GetEntitiesAsync();
    var planningUnits = await _planningUnitsState.GetEntitiesAsync();
    // HandleDataChanged is passed in so that changes made inside the cascade data trigger a view
    // notification.
    CascadeData = new(baseVoices, planningUnits, employees, HandleDataChanged);
    // Después del posible registro de observers para estados.
    await LoadPlannedShiftsAsync();
  }

  /// <summary>
  /// Stays null until SetIdSelectedPlanningUnit is called. Loading and deleting return early while
  /// it is null, and saving dereferences it with .Value.
  /// </summary>
  public long? IdSelectedPlanningUnit { get; private set; }
  public long? IdSelectedPlanningSimulation { get; private set; }

  public bool HasChanges() {
    return CascadeData.PlanningData.HasChanges();
  }
  private void HandleDataChanged() {
    NotifyDataChangedAsync();
  }
  private async Task HandlePlanningSimulationsStateChanged(StateChangedEventArgs a) {
    await LoadPlanningSimulationsAsync();
    await NotifyDataChangedAsync();
  }
  public async Task LoadPlannedShiftsAsync() {
    if (!IdSelectedPlanningUnit.HasValue) {
      return;
    }
    // Si se cambia de unidad de planificación, deselecciono la fila del día para que no se roturen los indexes.
    CascadeData.SelectDayRow(null);
    await _appCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () => {
      await GetPlannedShiftsAndPopulatePlanningDataAsync();
    });
  }
  /// <summary>
  /// Compares with the unit of the loaded data, not IdSelectedPlanningUnit. The two match once a
  /// load has finished.
  /// </summary>
  public bool IsExternalEmployee(Employee2 employee) {
    return employee.IdPlanningUnit != CascadeData.IdPlanningUnit;
  }
  public ExternalShiftInfo GetShiftInfo(PlannedShift2 plannedShift) {
    // SingleOrDefault throws if the shown employees contain the same Id twice. A missing employee
    // or unit falls back to "???". An overnight shift formats as, for example, "22:00-06:00".
    string? employeeName = CascadeData.AllSorteEmployeesToShow.Where(o => o.Id == plannedShift.IdEmployee).Select(o => o.GetLastFirstName()).SingleOrDefault();
    if (employeeName == null) {
      employeeName = "???";
    }
    string? planningUnitName = CascadeData.PlanningUnits.GetValueOrDefault(plannedShift.IdPlanningUnit)?.Name ?? "???";
    return new(employeeName, $"{plannedShift.FromDateTime:HH:mm}-{plannedShift.ToDateTime:HH:mm}", planningUnitName);
  }
  /// <summary>
  /// Gives worked time over expected time. Expected time uses integer division. For example,
  /// ContractualHoursAsMinutes 2400 gives 2400 / 7 = 342, and 342 * 30 days = 10260 minutes before
  /// conversion. The "##0.00" format always prints two decimals.
  /// </summary>
  public string GetSummaryForEmployee(Employee2 employee) {
    int minutes = GetEmployeeTotalHoursAsMinutes(employee);
    string timeFormated = string.Format("{0:##0.00}", UtilDateTime.MinutesToHours(minutes));
    minutes = employee.ContractualHoursAsMinutes / 7 * CascadeData.DaysCount;
    return timeFormated + "/" + string.Format("{0:##0.00}", UtilDateTime.MinutesToHours(minutes));
  }
  public void SetAllEmployees(IEnumerable<Employee2> employees) {
    AllEmployeesById = employees.ToDictionary(o => o.Id);
  }
  /// <summary>
  /// This method is async void, so callers continue before the reload ends. NotifyDataChanged runs
  /// only after the shifts are populated.
  /// </summary>
  public async void SetIdSelectedPlanningUnit(long? idSelectedPlanningUnit) {
    IdSelectedPlanningUnit = idSelectedPlanningUnit;
    await LoadPlannedShiftsAsync();
    NotifyDataChanged();
  }
  public async Task SetIdSelectedPlanningSimulationAsync(long? idSelectedPlanningSimulation) {
    IdSelectedPlanningSimulation = idSelectedPlanningSimulation;
    // If the id is null or not in the list, the result is null and only the current period is
    // reloaded.
    var planningSimulation = PlanningSimulations.Where(o => o.Value == idSelectedPlanningSimulation).Select(o => o.GetTag<PlanningSimulation2>()).SingleOrDefault();
    if (planningSimulation != null) {
      // La fecha que me interesa de la PlanningSimulation es el mes de FromDate, cargo el período del mes de FromDate.
      DateTime periodDate = new(planningSimulation.FromDate.Year, planningSimulation.FromDate.Month, 1);
      await SetPeriodIfIsVisiblePeriodAsync(periodDate);
      // SetPeriodIfIsVisiblePeriodAsync already reloads for dates inside the visible period. This
      // covers dates outside it, where the current month is reloaded for the new simulation.
      if (!StaticSettings.IsInDefaultVisiblePeriodDate(periodDate)) {
        await LoadPlannedShiftsAsync();
      }
    }
    else {
      await LoadPlannedShiftsAsync();
    }
  }
  public async Task MoveToNextMonthAsync() {
    // AddMonths rolls the year, so moving forward from December gives January of the next year.
    await ShiftMonthsPeriodAsync(1);
  }
  public async Task MoveToPreviousMonthAsync() {
    await ShiftMonthsPeriodAsync(-1);
  }
  public async Task MoveToMonthAsync(int month) {
    // Only the month changes; the selected year is kept.
    if (SelectedMonth == month) {
      return;
    }
    DateTime periodDate = new(SelectedYear, month, 1);
    await SetPeriodIfIsVisiblePeriodAsync(periodDate);
  }
  public async Task MoveToYearAsync(int year) {
    // Only the year changes; the selected month is kept.
    if (SelectedYear == year) {
      return;
    }
    DateTime periodDate = new(year, SelectedMonth, 1);
    await SetPeriodIfIsVisiblePeriodAsync(periodDate);
  }
  public async Task SavePlannedShiftsAsync() {
    // A shift whose start and end are both at midnight counts as empty and is not sent.
    var shifts = CascadeData.PlanningData.PlanningDataByDate.Values.SelectMany(o => o.GetAllPlannedShifts()).Where(o => o.FromDateTime.TimeOfDay != TimeSpan.Zero || o.ToDateTime.TimeOfDay != TimeSpan.Zero).ToList();
    foreach (var shift in shifts) {
      if (shift.Constrained) {
        continue; // Las Constrained ya tienen estos datos.
      }
      shift.IdPlanningSimulation = IdSelectedPlanningSimulation;
      // Throws InvalidOperationException if no planning unit is selected.
      shift.IdPlanningUnit = IdSelectedPlanningUnit!.Value;
      shift.IdDomain = _appCommons.AppContext.IdDomain;
    }
    // Las externas que tenían una hora puesta de forma anómala guardarlo como extra siempre
    // con la fecha del día inicial del período, este será el día en el que se pierda.
    shifts.AddRange(CascadeData.PlanningData.AnomalousShifts);
    // These are shown employees from other units with no shift in the list. Registering them keeps
    // them in the ExternalUserAddedEmployees ids that the next load of the same period sends.
    var externalEmployees = CascadeData.AllSorteEmployeesToShow.Where(o => o.IdPlanningUnit != IdSelectedPlanningUnit).ToArray();
    for (int i = 0; i < externalEmployees.Length; i++) {
      var employee = externalEmployees[i];
      if (!shifts.Any(o => o.IdEmployee == employee.Id)) {
        CascadeData.AddExternalUserAddedEmployee(employee);
      }
    }
    // The whole loaded month, from StartPeriod to EndPeriod, is saved as one set for this unit and
    // simulation.
    await _plannedShiftRpc.SavePeriodPlannedShiftsAsync(IdSelectedPlanningUnit!.Value, IdSelectedPlanningSimulation, CascadeData.StartPeriod, CascadeData.EndPeriod, shifts);
  }
  public async Task DeleteOrRemoveExternalShiftAsync(PlannedShift2 plannedShift) {
    // A constrained shift is kept but unassigned. On the next load it has no IdEmployee, so it
    // lands in AnomalousShifts.
    if (plannedShift.Constrained) {
      plannedShift.IdEmployee = null;
      await _plannedShiftRpc.SavePlannedShiftAsync(plannedShift);
    }
    else {
      await _plannedShiftRpc.DeletePlannedShiftAsync(plannedShift.Id);
    }
  }
  public async Task DeleteCurrentPlanningAsync() {
    if (!IdSelectedPlanningUnit.HasValue) {
      return;
    }
    // Deletes server-side shifts for the loaded month only. Local PlanningData is not cleared or
    // reloaded here.
    await _plannedShiftRpc.DeletePlannedShiftsAsync(IdSelectedPlanningSimulation, IdSelectedPlanningUnit.Value, CascadeData.StartPeriod, CascadeData.EndPeriod);
  }
  // Auxiliar methods.
  private async Task LoadPlanningSimulationsAsync() {
    var planningSimulations = await _planningSimulationsState.GetEntitiesAsync();
    PlanningSimulations = planningSimulations.ToValueLabels();
  }
  private async Task SetPeriodIfIsVisiblePeriodAsync(DateTime periodDate) {
    // Dates outside the visible period leave the selection unchanged. Only dates before
    // DefaultMinimumDate show a toast; later dates are ignored without a message.
    if (!StaticSettings.IsInDefaultVisiblePeriodDate(periodDate)) {
      if (periodDate < StaticSettings.DefaultMinimumDate) {
        _appCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_DataOutOfOnlinePeriod, ToastMessageType.Information);
      }
      return;
    }
    int oldSelectedMonth = SelectedMonth;
    int oldSelectedYear = SelectedYear;
    SelectedMonth = periodDate.Month;
    SelectedYear = periodDate.Year;
    try {
      await LoadPlannedShiftsAsync();
    }
    catch {
      // Restoring the previous month and year keeps the selection matching the data that is still
      // loaded.
      SelectedMonth = oldSelectedMonth;
      SelectedYear = oldSelectedYear;
      throw;
    }
  }
  private async Task ShiftMonthsPeriodAsync(int months) {
    DateTime periodDate = new DateTime(SelectedYear, SelectedMonth, 1).AddMonths(months);
    await SetPeriodIfIsVisiblePeriodAsync(periodDate);
  }
  private async Task GetPlannedShiftsAndPopulatePlanningDataAsync() {
    var planningData = CascadeData.PlanningData;
    planningData.ClearData();
    DateTime startPeriodToLoad = new(SelectedYear, SelectedMonth, 1);
    // User-added external employees are kept only when the same unit, simulation and month are
    // reloaded. This comparison needs CascadeData's old values, so it runs before they are
    // overwritten below.
    if (CascadeData.IdPlanningUnit != IdSelectedPlanningUnit || CascadeData.IdPlanningSimulation != IdSelectedPlanningSimulation || CascadeData.StartPeriod != startPeriodToLoad) {
      CascadeData.RemoveExternalUserAddedEmployees();
    }
    CascadeData.StartPeriod = startPeriodToLoad;
    CascadeData.EndPeriod = UtilDateTime.GetEndOfMonth(CascadeData.StartPeriod);
    CascadeData.IdPlanningUnit = IdSelectedPlanningUnit!.Value;
    CascadeData.IdPlanningSimulation = IdSelectedPlanningSimulation;
    // Obtención de las fechas de días festivos
    var holidays = await _holidaysSharedStateService.GetEntitiesAsync();
    // Each holiday is computed for the period's year and kept only if it falls inside the loaded
    // month.
    CascadeData.HolidayDates = holidays
      .Select(o => o.ComputeDateInYear(startPeriodToLoad.Year))
      .Where(o => o >= startPeriodToLoad && o <= CascadeData.EndPeriod)
      .ToArray();
    // Obtención de las jornadas
    var plannedShiftsData = await _plannedShiftRpc.GetPlannedShiftsDataAsync(_appCommons.AppContext.IdCompany, IdSelectedPlanningUnit!.Value, IdSelectedPlanningSimulation, CascadeData.StartPeriod, CascadeData.EndPeriod,
                                                                             CascadeData.ExternalUserAddedEmployees.Select(o => o.Id));
    // Shifts are grouped by the date of FromDateTime, so an overnight shift belongs to the day it
    // starts.
    var plannedShiftsByDate = plannedShiftsData.Shifts.GroupBy(o => o.FromDateTime.Date).OrderBy(o => o.Key).ToDictionary(o => o.Key, o => o.ToArray());
    // Days with no shifts get an empty array, so every day of the period gets a DayPlanningData.
    foreach (var date in CascadeData.GetPeriodDates()) {
      if (!plannedShiftsByDate.ContainsKey(date)) {
        plannedShiftsByDate.Add(date, Array.Empty<PlannedShift2>());
      }
    }
    // Populado de PlanningData.
    foreach (var plannedShiftsByDateKeyValue in plannedShiftsByDate) {
      var date = plannedShiftsByDateKeyValue.Key;
      var dayPlanningData = planningData.GetOrCreateDayPlanningData(date);
      var plannedShifts = plannedShiftsByDateKeyValue.Value;
      foreach (var plannedShift in plannedShifts) {
        // Shifts without an employee cannot be placed in a row. SavePlannedShiftsAsync sends them
        // back unchanged.
        if (!plannedShift.IdEmployee.HasValue) {
          planningData.AnomalousShifts.Add(plannedShift);
          continue;
        }
        dayPlanningData.AddPlannedShift(plannedShift.IdEmployee!.Value, plannedShift);
      }
      // Called after the day's shifts are added, so the loaded shifts are accepted before any user
      // edit.
      dayPlanningData.AcceptChanges();
    }
    // Guardar por separado los permisos cargados.
    planningData.AbsenceProofsByDate = plannedShiftsData.AbsenceProofs.GroupBy(o => o.BeginTime.Date).OrderBy(o => o.Key).ToDictionary(o => o.Key, o => o.ToList());
    // Guardar por separado las jornadas externas cargadas.
    planningData.ExternalShiftsByDate = plannedShiftsData.ExternalShifts.GroupBy(o => o.FromDateTime.Date).OrderBy(o => o.Key).ToDictionary(o => o.Key, o => o.ToList());
    // Actualizar AllEmployees con los empleados recibidos.
    CascadeData.UpdateSortedEmployeesCollection();
    await NotifyDataChangedAsync();
    // A fresh LoadCycleId per load lets components tell one load from the next. It is followed by
    // a second notification.
    CascadeData.LoadCycleId = Guid.NewGuid().ToString();
    await NotifyDataChangedAsync();
  }
  /// <summary>
  /// Absences count only when their base voice has CountAsPlannedWorkingTime; an unknown voice
  /// gives 0. The value passed is contractual minutes divided by 5 and truncated, for example 2400
  /// / 5 = 480.
  /// </summary>
  private int EvaluateAbsenceProofValue(AbsenceProof2 proof, Employee2 employee) {
    var baseVoice = CascadeData.BaseVoices.GetValueOrDefault(proof.IdVoice);
    if (baseVoice != null && baseVoice.CountAsPlannedWorkingTime) {
      int maxHoursPerDay = (int)decimal.Divide(employee.ContractualHoursAsMinutes, 5);
      return proof.GetMinutesJustified(maxHoursPerDay);
    }
    else {
      return 0;
    }
  }
  /// <summary>
  /// For each period day only one shift is counted. The employee's own planned shift wins;
  /// otherwise the first external shift for that employee is used; and only if neither exists is an
  /// absence proof counted.
  /// </summary>
  private int GetEmployeeTotalHoursAsMinutes(Employee2 employee) {
    decimal totalTime = 0;
    foreach (var date in CascadeData.GetPeriodDates()) {
      var shift = CascadeData.PlanningData.GetOrCreateDayPlanningData(date)!.GetPlannedShifts(employee.Id).FirstOrDefault()
               ?? CascadeData.PlanningData.ExternalShiftsByDate.GetValueOrDefault(date)?.FirstOrDefault(o => o.IdEmployee == employee.Id);
      if (shift == null) {
        var proof = CascadeData.PlanningData.AbsenceProofsByDate.GetValueOrDefault(date)?.FirstOrDefault(o => o.IdEmployee == employee.Id);
        if (proof != null) {
          totalTime += EvaluateAbsenceProofValue(proof, employee);
        }
        continue;
      }

      // A start time later than the end time means the shift crosses midnight. For example, 22:00
      // to 06:00 on the same date adds a day to the end and gives 480 minutes. Equal times count
      // as 0.
      if (shift.FromDateTime.TimeOfDay > shift.ToDateTime.TimeOfDay) {
        totalTime += (int)shift.ToDateTime.AddDays(1).Subtract(shift.FromDateTime).TotalMinutes;
      }
      else {
        totalTime += (int)shift.ToDateTime.Subtract(shift.FromDateTime).TotalMinutes;
      }
    }
    return (int)totalTime;
  }
}
