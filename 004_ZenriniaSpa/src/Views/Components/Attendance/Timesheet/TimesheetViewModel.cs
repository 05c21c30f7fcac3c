/*
 * Runs a monthly timesheet screen for one selected employee, keeping all screen state in a
 * TimesheetData object with year and month pickers, employee lists and one row per day. OnInit
 * builds the pickers and placeholder rows for today's month without any I/O. OnInitAsync then
 * loads the lookup entities from the shared state services, subscribes to each one for later
 * reloads, sets _initialized and does the first timesheet load. LoadTimesheetDataAsync is the
 * central reload path used after employee or period changes, and it does nothing until
 * initialization has finished. The other UI actions pass the company id and selected employee id
 * to the timesheet facade or RPC, and OnDispose removes every state subscription.
 */
using System.Globalization;
using Zenrinia.Commons;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Dto.Company;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Facade.Attendance;
using Zenrinia.Spa.Facade.Attendance.Data;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Companies;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayClockingsEdit;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

public class TimesheetViewModel : BaseViewModel
{
    /// <summary>
    /// The one mutable state object. Views read it through the Data interface, while this class
    /// writes through the concrete type.
    /// </summary>
    private readonly TimesheetData _data = new();

    /// <summary>
    /// Holiday definitions used by IsHolidayDate. LoadHolidaysAsync replaces the contents on every
    /// load.
    /// </summary>
    private readonly List<Holiday2> _holidays = [];

    private readonly IAppCommonsService _appCommons;
    private readonly IDataVisibilityPeriodCheckService _dataVisibilityPeriodCheckService;
    private readonly IEmployeeRpc _employeeRpc;
    private readonly ITimesheetFacade _timesheetFacade;
    private readonly ITimesheetRpc _timesheetRpc;
    private readonly BaseVoicesSharedStateService _baseVoicesState;
    private readonly ClockingCausalsSharedStateService _clockingCausalsState;
    private readonly ClockingTerminalsSharedStateService _clockingTerminalsState;
    private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;
    private readonly EmployeeJobsStateService _employeeJobsState;
    private readonly EmployeesPeriodsSharedStateService _employeesPeriodsState;
    private readonly HolidaysSharedStateService _holidaysSharedState;
    private readonly QualificationsSharedStateService _qualificationsState;

    /// <summary>
    /// Set in OnInitAsync only after the lookups are loaded and visible employees are computed. It
    /// guards LoadTimesheetDataAsync and the selection-change handler, so no timesheet request is
    /// built before base voices and causals exist.
    /// </summary>
    private bool _initialized;

    public TimesheetViewModel(
        IAppCommonsService appCommons,
        ClockingCausalsSharedStateService clockingCausalsState,
        ClockingTerminalsSharedStateService clockingTerminalsState,
        EmployeeCategoriesSharedStateService employeeCategoriesState,
        EmployeeJobsStateService employeeJobsState,
        EmployeesPeriodsSharedStateService employeesPeriodsState,
        BaseVoicesSharedStateService baseVoicesState,
        HolidaysSharedStateService holidaysSharedState,
        QualificationsSharedStateService qualificationsState,
        IEmployeeRpc employeeRpc,
        ITimesheetRpc timesheetRpc,
        ITimesheetFacade timesheetFacade,
        IDataVisibilityPeriodCheckService dataVisibilityPeriodCheckService)
    {
        _appCommons = appCommons;
        _clockingCausalsState = clockingCausalsState;
        _clockingTerminalsState = clockingTerminalsState;
        _baseVoicesState = baseVoicesState;
        _employeeCategoriesState = employeeCategoriesState;
        _employeesPeriodsState = employeesPeriodsState;
        _timesheetFacade = timesheetFacade;
        _timesheetRpc = timesheetRpc;
        _employeeJobsState = employeeJobsState;
        _qualificationsState = qualificationsState;
        _employeeRpc = employeeRpc;
        _holidaysSharedState = holidaysSharedState;
        _dataVisibilityPeriodCheckService = dataVisibilityPeriodCheckService;
        // Registers the handler as the data object's employee-selection callback. The handler
        // ignores calls made before initialization has finished.
        _data.SelectedEmployeeChanged = HandleSelectedEmployeeChanged;
    }

    public ITimesheetData Data => _data;

    public long IdDomain => _appCommons.AppContext.IdDomain;
    public long IdCompany => _appCommons.AppContext.IdCompany;
    public long IdCompaniesGroup => _appCommons.AppContext.IdCompaniesGroup;
    public bool IsEmployeeUser => _appCommons.AppContext.IsEmployeeUser;

    #region init & dispose

    /// <summary>
    /// Synchronous part of initialization. It prepares pickers and empty day rows so the grid can
    /// render before any async data arrives.
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();

        SetupTimesheetData();
    }

    /// <summary>
    /// Lookups must be loaded before the first timesheet load, because the request args carry
    /// _data.BaseVoices and the clocking causals. _initialized has to be set before the final call,
    /// or LoadTimesheetDataAsync would return at once.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();

        await SetupTimesheetDataAsync();
        _data.UpdateVisibleEmployees();

        _initialized = true;

        await LoadTimesheetDataAsync();
    }

    /// <summary>
    /// Removes the seven handlers subscribed in SetupTimesheetDataAsync. Keep both lists in step
    /// when a state service is added.
    /// </summary>
    protected override void OnDispose()
    {
        base.OnDispose();

        _baseVoicesState.Unsubscribe(HandleBaseVoicesStateChanged);
        _clockingCausalsState.Unsubscribe(HandleClockingCausalStateChanged);
        _employeeCategoriesState.Unsubscribe(HandleEmployeeCategoriesStateChanged);
        _qualificationsState.Unsubscribe(HandleQualificationsStateChanged);
        _holidaysSharedState.Unsubscribe(HandleHolidaysStateChanged);
        _clockingTerminalsState.Unsubscribe(HandleClockingTerminalsStateChanged);
        _employeesPeriodsState.Unsubscribe(HandleEmployeePeriodsStateChanged);
    }

    #endregion

    #region events

    /// <summary>
    /// Declared async void so it fits the void-returning callback. The caller does not await it, so
    /// the reload and the view notification finish after the callback has already returned.
    /// </summary>
    private async void HandleSelectedEmployeeChanged()
    {
        if (!_initialized)
        {
            return;
        }

        await LoadTimesheetDataAsync();
        await NotifyDataChangedAsync();
    }

    /// <summary>
    /// Each state handler reloads just its own lookup and ignores the event arguments.
    /// </summary>
    private async Task HandleBaseVoicesStateChanged(StateChangedEventArgs a)
    {
        await LoadBaseVoicesAsync();
    }

    private async Task HandleEmployeePeriodsStateChanged(StateChangedEventArgs a)
    {
        await LoadEmployeePeriodsAsync();
    }

    private async Task HandleClockingCausalStateChanged(StateChangedEventArgs a)
    {
        await LoadClockingCausalsAsync();
    }

    private async Task HandleEmployeeCategoriesStateChanged(StateChangedEventArgs a)
    {
        await LoadEmployeeCategoriesAsync();
    }

    private async Task HandleClockingTerminalsStateChanged(StateChangedEventArgs a)
    {
        await LoadClockingTerminalsAsync();
    }

    private async Task HandleQualificationsStateChanged(StateChangedEventArgs a)
    {
        await LoadQualificationsAsync();
    }

    private async Task HandleHolidaysStateChanged(StateChangedEventArgs a)
    {
        await LoadHolidaysAsync();
    }

    #endregion

    #region data loading + casting

    /// <summary>
    /// Each lookup loader reads the entities from its shared state service, stores them on the data
    /// object and then notifies the view.
    /// </summary>
    private async Task LoadEmployeeCategoriesAsync()
    {
        var categories = await _employeeCategoriesState.GetEntitiesAsync();
        _data.SetEmployeeCategories(categories);

        await NotifyDataChangedAsync();
    }

    private async Task LoadClockingCausalsAsync()
    {
        var causals = await _clockingCausalsState.GetEntitiesAsync();
        _data.SetClockingCausals(causals);

        await NotifyDataChangedAsync();
    }

    /// <summary>
    /// Only Attendance-type terminals are kept. The rest of the terminal list is never stored.
    /// Unlike the other loaders, this one does not notify the view.
    /// </summary>
    private async Task LoadClockingTerminalsAsync()
    {
        var terminals = (await _clockingTerminalsState.GetEntitiesAsync()).Where(o => o.TerminalType == ClockingTerminalType2.Attendance).ToArray();
        _data.SetClockingTerminals(terminals);
    }

    private async Task LoadBaseVoicesAsync()
    {
        var baseVoices = await _baseVoicesState.GetEntitiesAsync();
        _data.SetBaseVoices(baseVoices);

        await NotifyDataChangedAsync();
    }

    private async Task LoadEmployeePeriodsAsync()
    {
        var employeePeriods = await _employeesPeriodsState.GetEntitiesAsync();
        // Employee periods are assigned straight to the property rather than through a setter
        // method.
        _data.AllEmployeesPeriods = employeePeriods;

        await NotifyDataChangedAsync();
    }

    /// <summary>
    /// Stores qualifications without notifying the view. CreateEmployeeComboboxTemplateLabel reads
    /// them from here.
    /// </summary>
    private async Task LoadQualificationsAsync()
    {
        var qualifications = await _qualificationsState.GetEntitiesAsync();
        _data.SetQualifictions(qualifications);
    }

    private async Task LoadHolidaysAsync()
    {
        var holidays = await _holidaysSharedState.GetEntitiesAsync();

        // Clears and refills the same list instance, so the field never points to a stale
        // collection.
        _holidays.Clear();
        _holidays.AddRange(holidays);

        NotifyDataChanged();
    }

    /// <summary>
    /// Year items run from DefaultMinimumDate.Year through DefaultMaximumYear, listed newest first.
    /// For example, bounds of 2015 and 2030 give 2030, 2029, …, 2015. Month items have values 1 to
    /// 12 and culture-specific names with the first letter in upper case. One row is created per
    /// day of today's month, so February 2024 gives 29 rows dated 1 to 29.
    /// </summary>
    private void SetupTimesheetData()
    {
        var minYear = StaticSettings.DefaultMinimumDate.Year;
        var maxYear = StaticSettings.DefaultMaximumYear;

        var yearsItems = new List<int>();
        for (var year = minYear; year <= maxYear; year++)
        {
            yearsItems.Add(year);
        }
        _data.YearsItems.AddRange(yearsItems.OrderByDescending(year => year).Select(year => new ValueLabelItem(year, $"{year}")));

        _data.SelectedYear = UtilDateTime.Today.Year;

        for (var monthValue = 0; monthValue < 12; monthValue++)
        {
            var month = monthValue + 1;
            // The year here only serves to build a valid date. Only the formatted month name is
            // kept.
            var monthName = new DateTime(UtilDateTime.Today.Year, monthValue + 1, 1).ToString("MMMM", CultureInfo.CurrentCulture);
            monthName = UtilFormat.ToUpperFirst(monthName);

            _data.MonthsItems.Add(new ValueLabelItem(month, monthName));
        }
        _data.SelectedMonth = UtilDateTime.Today.Month;

        var rows = new List<TimesheetRowModel>();

        // The loop counter is zero-based while day numbers start at 1, hence the day + 1 when
        // building the date.
        for (var day = 0; day < DateTime.DaysInMonth(_data.SelectedYear, _data.SelectedMonth); day++)
        {
            rows.Add(new TimesheetRowModel
            {
                Date = new DateTime(_data.SelectedYear, _data.SelectedMonth, day + 1)
            });
        }

        // Placeholder rows go through the same update path as loaded rows, so the column counts
        // are also set.
        UpdateTimesheedDataRows(rows);
    }

    /// <summary>
    /// Each lookup is loaded first and subscribed to after, one service at a time.
    /// </summary>
    private async Task SetupTimesheetDataAsync()
    {
        await LoadBaseVoicesAsync();
        _baseVoicesState.Subscribe(HandleBaseVoicesStateChanged);

        await LoadClockingCausalsAsync();
        _clockingCausalsState.Subscribe(HandleClockingCausalStateChanged);

        await LoadClockingTerminalsAsync();
        _clockingTerminalsState.Subscribe(HandleClockingTerminalsStateChanged);

        await LoadEmployeeCategoriesAsync();
        _employeeCategoriesState.Subscribe(HandleEmployeeCategoriesStateChanged);

        await LoadQualificationsAsync();
        _qualificationsState.Subscribe(HandleQualificationsStateChanged);

        await LoadHolidaysAsync();
        _holidaysSharedState.Subscribe(HandleHolidaysStateChanged);

        await LoadEmployeePeriodsAsync();
        _employeesPeriodsState.Subscribe(HandleEmployeePeriodsStateChanged);
    }

    /// <summary>
    /// Returns the first day of the selected month shifted by the given number of months. AddMonths
    /// handles the year rollover, so January 2024 shifted by -1 gives 1 December 2023.
    /// </summary>
    private DateTime GetShiftedMonthsPeriod(int months)
    {
        var date = new DateTime(_data.SelectedYear, _data.SelectedMonth, 1).AddMonths(months);
        return date;
    }

    /// <summary>
    /// Computes how many clocking and result columns the grid needs across all rows, then stores
    /// the rows. Each clocking column holds up to two clockings. The counts never fall below 2
    /// clocking columns and 3 result columns, even when rows is empty.
    /// </summary>
    private void UpdateTimesheedDataRows(IEnumerable<TimesheetRowModel> rows)
    {
        var maxColNumberWithClockings = 0;
        var maxColNumberWithResults = 0;

        foreach (var row in rows)
        {
            // Rounds count / 2 upward. For example, 5 clockings give 2 + 1 = 3 columns and 4
            // clockings give 2.
            int dispersionLackAverage = row.Clockings.Count / 2 + (row.Clockings.Count % 2 > 0 ? 1 : 0);
            maxColNumberWithClockings = Math.Max(dispersionLackAverage, maxColNumberWithClockings);

            if (row.Results.Count > maxColNumberWithResults)
            {
                maxColNumberWithResults = row.Results.Count;
            }
        }

        _data.ClockingColumnsNumberToRender = Math.Max(2, maxColNumberWithClockings);
        _data.ResultColumnsNumberToRender = Math.Max(3, maxColNumberWithResults);

        _data.TimesheetDataRows = rows;
    }

    /// <summary>
    /// Moves the selection through the visible employee list by indexVariation and stays put at
    /// either end. When nothing is selected (id 0), it picks the first visible employee whatever
    /// the variation. For example, with 4 visible employees and the selection at index 1, +1
    /// selects index 2, while +1 from index 3 does nothing.
    /// </summary>
    private void ModifySelectedEmployeeIndex(int indexVariation)
    {
        if (!_data.VisibleEmployees.Any())
        {
            return;
        }

        if (_data.IdSelectedEmployee == 0)
        {
            _data.IdSelectedEmployee = _data.VisibleEmployees.First().ValueAsLong;
        }
        else
        {
            // If the selected id is not in the visible list, the loop ends on the last index. In
            // that case "next" does nothing and "previous" selects the second-to-last employee.
            var index = -1;
            foreach (var employee in _data.VisibleEmployees)
            {
                index++;
                if (employee.ValueAsLong == _data.IdSelectedEmployee)
                {
                    break;
                }
            }

            index += indexVariation;
            if (index < 0 || index >= _data.VisibleEmployees.Count())
            {
                return;
            }

            _data.IdSelectedEmployee = _data.VisibleEmployees.ElementAt(index).ValueAsLong;
        }
    }

    /// <summary>
    /// The anomaly id set is tied to a period, so it is fetched again after the period or employee
    /// changes, but only while that filter is active.
    /// </summary>
    private async Task UpdateEmployeesAnomaliesFilterIfNeededAsync()
    {
        if (Data.CurrentEmployeesFilter != EmployeesFilter.WithAnomalies)
        {
            return;
        }

        await SetEmployeesFilterAsync(EmployeesFilter.WithAnomalies);
    }

    #endregion

    #region Ui helpers

    /// <summary>
    /// Sundays always count as holidays. Otherwise each holiday's date is computed for the selected
    /// year and compared with full DateTime equality, so a date with a time part never matches.
    /// </summary>
    public bool IsHolidayDate(DateTime date)
    {
        if (date.DayOfWeek == DayOfWeek.Sunday)
        {
            return true;
        }

        return _holidays.Any(o => o.ComputeDateInYear(Data.SelectedYear) == date);
    }

    public void SetEmployeesSorting(EmployeesSorting sorting)
    {
        Data.CurrentEmployeesSorting = sorting;
        _data.UpdateVisibleEmployees();
    }

    /// <summary>
    /// Only the WithAnomalies filter calls the server, fetching the ids of employees with anomalies
    /// in the current period. Other filters keep the previously fetched id set and only recompute
    /// the visible list.
    /// </summary>
    public async Task SetEmployeesFilterAsync(EmployeesFilter filter)
    {
        if (filter == EmployeesFilter.WithAnomalies)
        {
            var period = _data.GetCurrentPeriod();
            Data.IdEmployeesWithAnomalies = await _employeeRpc.GetEmployeeIdsWithAnomaliesAsync(IdCompany, period.Start, period.End);
        }

        Data.CurrentEmployeesFilter = filter;
        _data.UpdateVisibleEmployees();
    }

    /// <summary>
    /// Builds HTML for an employee combo item: the encoded name, a line break, then the encoded
    /// qualification name. A non-breaking space is used when the qualification id is 0 or less, or
    /// is not in the dictionary. The item's Tag must be an Employee2, or the cast fails.
    /// </summary>
    public string CreateEmployeeComboboxTemplateLabel(ValueLabelItem item)
    {
        var idQualification = ((Employee2)item.Tag).IdQualification;
        string qualificationName = "&nbsp;";
        if (idQualification > 0 && _data.Qualifications.TryGetValue(idQualification, out Qualification2? qualification))
        {
            qualificationName = System.Net.WebUtility.HtmlEncode(qualification!.Name);
        }

        string employeeNameVariation = @$"<div class=""employee-combo-item"">{System.Net.WebUtility.HtmlEncode(item.Label)}<br/><span class=""employee-info"">{qualificationName}</span></div>";

        return employeeNameVariation;
    }

    /// <summary>
    /// Changing the category filter may change the selected employee on the data object. A reload
    /// happens only in that case.
    /// </summary>
    public async Task SetEmployeesCategoryFilterAsync(long? idEmployeeCategory)
    {
        var previousId = _data.IdSelectedEmployee;

        _data.SetIdEmployeeCategoryFilter(idEmployeeCategory);

        if (_data.IdSelectedEmployee != previousId)
        {
            await LoadTimesheetDataAsync();
        }
    }

    /// <summary>
    /// Replaces the employee items and then decides the selection. The current id is kept, with no
    /// reload, only when resetSelection is false and the id is still among the new items. Otherwise
    /// it selects, in order, the employee user's own id if visible, then the first visible
    /// employee, then 0. The timesheet reloads only if the id actually changed.
    /// </summary>
    public async Task SetEmployeesItemsAsync(IEnumerable<ValueLabelItem> employeesItems, bool resetSelection = true)
    {
        var idEmployeeSelected = _data.IdSelectedEmployee;
        _data.EmployeesItems = employeesItems.ToList();

        if (!resetSelection && employeesItems.Any(o => o.ValueAsLong == idEmployeeSelected))
        {
            return;
        }

        // For employee users the context's IdEmployee is assumed to have a value.
        if (_appCommons.AppContext.IsEmployeeUser
            && _data.VisibleEmployees.Any(o => o.ValueAsLong == _appCommons.AppContext.IdEmployee!.Value))
        {
            _data.IdSelectedEmployee = _appCommons.AppContext.IdEmployee!.Value;
        }
        else if (_data.VisibleEmployees.Any())
        {
            _data.IdSelectedEmployee = _data.VisibleEmployees.First().ValueAsLong;
        }
        else
        {
            _data.IdSelectedEmployee = 0;
        }

        if (idEmployeeSelected != _data.IdSelectedEmployee)
        {
            await LoadTimesheetDataAsync();
        }
    }

    #endregion

    #region Ui interactions

    /// <summary>
    /// A day that already has a working-day record is passed by its id. A day without one is passed
    /// by its date instead, so exactly one of the two lists holds an entry.
    /// </summary>
    public Task SetDayAsManualAsync(TimesheetDayData dayData)
    {
        List<long> idWorkingDays = new();
        List<DateTime> daysWithoutWorkingDay = new();

        if (dayData.WorkingDay != null)
        {
            idWorkingDays.Add(dayData.WorkingDay.Id);
        }
        else
        {
            daysWithoutWorkingDay.Add(dayData.Date);
        }

        return _timesheetFacade.SetWorkingDaysAsManual(IdCompany, dayData.IdEmployee, idWorkingDays, daysWithoutWorkingDay);
    }

    /// <summary>
    /// Requires the day to have a working day, since its id is read with the null-forgiving
    /// operator.
    /// </summary>
    public Task SetManualWorkingDayAsNotRecalculatedAsync(TimesheetDayData dayData)
    {
        return _timesheetFacade.SetManualWorkingDayAsNotRecalculated(IdCompany, dayData.IdEmployee, new[] { dayData.WorkingDay!.Id });
    }

    /// <summary>
    /// Same precondition as above: dayData.WorkingDay must not be null.
    /// </summary>
    public Task SetDayAsAutomaticAsync(TimesheetDayData dayData)
    {
        return _timesheetFacade.SetWorkingDaysAsAutomatic(IdCompany, dayData.IdEmployee, new[] { dayData.WorkingDay!.Id });
    }

    public Task DeleteWorkingDayResultAsync(long idCurrentResult)
    {
        return _timesheetFacade.DeleteManualResult(IdCompany, idCurrentResult);
    }

    /// <summary>
    /// Builds an unsaved, valid manual clocking at the day's date. It defaults to In. A given
    /// column index sets the direction by parity: 0 gives In, 1 gives Out, 2 gives In again.
    /// Without an index, the latest valid clocking by source time decides: if its final direction
    /// is In the proposal is Out, otherwise it stays In.
    /// </summary>
    public Clocking2 CreateNewManualClocking(TimesheetDayData dayData, int? proposeClockingDirectionForClockingColIndex)
    {
        var newClocking = new Clocking2
        {
            IdAssociatedEmployee = dayData.IdEmployee,
            IdCompany = IdCompany,
            SourceDirection = ClockingDirectionType2.In,
            FinalDirection = ClockingDirectionType2.In,
            SourceDateTimeClocking = dayData.Date,
            FinalDateTimeClocking = dayData.Date,
            Source = ClockingSourceType2.Manual,
            State = ClockingState2.Valid
        };

        if (proposeClockingDirectionForClockingColIndex.HasValue)
        {
            var direction = proposeClockingDirectionForClockingColIndex.Value % 2 == 0
                ? ClockingDirectionType2.In
                : ClockingDirectionType2.Out;

            newClocking.SourceDirection = direction;
            newClocking.FinalDirection = direction;
        }
        else
        {
            var lastValidClocking = dayData.ValidClockings.OrderBy(o => o.SourceDateTimeClocking).LastOrDefault();
            if (lastValidClocking?.FinalDirection == ClockingDirectionType2.In)
            {
                newClocking.SourceDirection = ClockingDirectionType2.Out;
                newClocking.FinalDirection = ClockingDirectionType2.Out;
            }
        }

        return newClocking;
    }

    /// <summary>
    /// Applies a batch of edits for one day. Saves and deletions pass false so nothing is computed
    /// per clocking, and the day is computed once at the end when compute is true. New clockings
    /// (Id 0) are bound to the selected employee and company first. The calls run one after
    /// another.
    /// </summary>
    public async Task SaveDayClockingChangesAsync(DayClockingChanges changes, bool compute)
    {
        foreach (Clocking2 clocking in changes.ToSave)
        {
            if (clocking.Id == 0)
            {
                clocking.IdAssociatedEmployee = Data.IdSelectedEmployee;
                clocking.IdCompany = IdCompany;
            }

            await _timesheetFacade.SaveClockingAndReplaceIfNotManualAsync(clocking, false);
        }

        foreach (Clocking2 clocking in changes.ToDeleteOrHide)
        {
            await _timesheetFacade.DeleteOrHideClockingAsync(clocking, false);
        }

        if (compute)
        {
            await _timesheetFacade.ForceComputeDayAsync(IdCompany, Data.IdSelectedEmployee, changes.Date, false);
        }
    }

    public Task SaveClockingAsync(Clocking2 clocking, bool compute)
    {
        return _timesheetFacade.SaveClockingAndReplaceIfNotManualAsync(clocking, compute);
    }

    /// <summary>
    /// Creates a new info record for the day when none exists, sets the remarks and replaces the
    /// day's info with the object the RPC returns.
    /// </summary>
    public async Task SaveWorkingDayRemarksAsync(TimesheetDayData dayData, string remarks)
    {
        WorkingDayInfo2 workingDayInfo2 = dayData.WorkingDayInfo ?? new WorkingDayInfo2()
        {
            DayDate = dayData.Date,
            IdEmployee = dayData.IdEmployee
        };

        workingDayInfo2.Remarks = remarks;

        WorkingDayInfo2 returned = await _timesheetRpc.SaveWorkingDayInfoAsync(workingDayInfo2);

        dayData.WorkingDayInfo = returned;
    }

    /// <summary>
    /// Requires a selected employee, since GetSelectedEmployee() is dereferenced without a null
    /// check.
    /// </summary>
    public Task SaveManualResultAsync(IEnumerable<DateTime> dates, CurrentResult2 currentResult)
    {
        return _timesheetFacade.SaveManualResult(IdCompany, new[] { GetSelectedEmployee().Id }, dates, currentResult);
    }

    public async Task AssignTimetableToDaysAsync(long? idTimetable, IEnumerable<DateTime> dates, bool compute)
    {
        // Reads the company id straight from the app context, which is the same value IdCompany
        // returns.
        await _timesheetFacade.AssignTimetableToDaysAsync(_appCommons.AppContext.IdCompany, Data.IdSelectedEmployee, idTimetable, dates, compute);
    }

    public async Task<ForceComputeDaysResult> ForceComputeDaysAsync(IEnumerable<TimesheetDayData> daysData, bool recordComputationLog)
    {
        DateTime[] dates = daysData.Select(o => o.Date).ToArray();
        var forceComputeDaysResult = await _timesheetFacade.ForceComputeDaysAsync(IdCompany, Data.IdSelectedEmployee, dates, recordComputationLog);
        return forceComputeDaysResult;
    }

    public Task DeleteOrHideClockingAsync(Clocking2 clocking, bool compute)
    {
        return _timesheetFacade.DeleteOrHideClockingAsync(clocking, compute);
    }

    public Dictionary<long, ClockingCausal2> GetClockingCausals()
    {
        return _data.ClockingCausals;
    }

    public IEnumerable<BaseVoice2> GetBaseVoices()
    {
        return _data.BaseVoices.Values;
    }

    /// <summary>
    /// Loads the jobs into the shared state first and then reads them. Returns an empty array when
    /// the employee has no jobs assigned.
    /// </summary>
    public async Task<IEnumerable<Job2>> GetCurrentEmployeeJobsAsync()
    {
        await _employeeJobsState.LoadEmployeeJobsAsync(_data.IdSelectedEmployee);
        _employeeJobsState.State.EmployeesJobs.TryGetJobsAssigned(_data.IdSelectedEmployee, out IEnumerable<Job2>? jobs);

        return jobs ?? Array.Empty<Job2>();
    }

    /// <summary>
    /// Returns the name of the matching assigned job, or an empty string when the job or the
    /// employee's job list is not found.
    /// </summary>
    public async Task<string> GetJobNameForCurrentEmployee(long idJob)
    {
        await GetCurrentEmployeeJobsAsync();

        if (_employeeJobsState.State.EmployeesJobs.TryGetJobsAssigned(_data.IdSelectedEmployee, out IEnumerable<Job2>? jobs))
        {
            var job = jobs?.Where(o => o.Id == idJob).SingleOrDefault();
            if (job != null)
            {
                return job.Name;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Searches all employee items, not just the visible ones. Returns null when nothing matches or
    /// the Tag is not an Employee2.
    /// </summary>
    public Employee2? GetSelectedEmployee()
    {
        return _data.EmployeesItems.Where(o => o.ValueAsLong == _data.IdSelectedEmployee).FirstOrDefault()?.Tag as Employee2;
    }

    /// <summary>
    /// Setting the same id again is a no-op with no reload.
    /// </summary>
    public async Task SetIdSelectedEmployeeAsync(long idEmployee)
    {
        if (idEmployee == _data.IdSelectedEmployee)
        {
            return;
        }

        _data.IdSelectedEmployee = idEmployee;

        await LoadTimesheetDataAsync();
    }

    /// <summary>
    /// Sets employee and period directly with no visibility-period check, unlike the month and year
    /// navigation methods.
    /// </summary>
    public async Task SetEmployeeAndPeriodAsync(long idEmployee, int year, int month)
    {
        _data.IdSelectedEmployee = idEmployee;
        _data.SelectedYear = year;
        _data.SelectedMonth = month;

        await LoadTimesheetDataAsync();

        await UpdateEmployeesAnomaliesFilterIfNeededAsync();
    }

    /// <summary>
    /// Year and month selection both go through the same visibility check as month navigation,
    /// using the first day of the month.
    /// </summary>
    public async Task SetYearSelected(int year)
    {
        var newDate = new DateTime(year, _data.SelectedMonth, 1);

        await MoveToPeriodIfVisibleAndReloadData(newDate);
    }

    public async Task SetMonthSelected(int month)
    {
        var monthValue = month;
        var newDate = new DateTime(_data.SelectedYear, monthValue, 1);

        await MoveToPeriodIfVisibleAndReloadData(newDate);
    }

    public async Task MoveToNextEmployeeAsync()
    {
        ModifySelectedEmployeeIndex(1);

        await LoadTimesheetDataAsync();
    }

    public async Task MoveToPreviousEmployeeAsync()
    {
        ModifySelectedEmployeeIndex(-1);

        await LoadTimesheetDataAsync();
    }

    public async Task MoveToNextMonthAsync()
    {
        var date = GetShiftedMonthsPeriod(1);

        await MoveToPeriodIfVisibleAndReloadData(date);
    }

    public async Task MoveToPreviousMonthAsync()
    {
        var date = GetShiftedMonthsPeriod(-1);

        await MoveToPeriodIfVisibleAndReloadData(date);
    }

    /// <summary>
    /// When the target month is outside the default visible period the selection is left unchanged.
    /// An informational toast appears only when moving backward; moving forward past the limit is
    /// ignored silently. For example, from March to an out-of-range February shows the toast, and
    /// nothing changes in either case.
    /// </summary>
    private async Task MoveToPeriodIfVisibleAndReloadData(DateTime periodDate)
    {
        if (!StaticSettings.IsInDefaultVisiblePeriodDate(periodDate))
        {
            var currentDate = new DateTime(_data.SelectedYear, _data.SelectedMonth, 1);
            if (periodDate < currentDate)
            {
                _appCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_DataOutOfOnlinePeriod, ToastMessageType.Information);
            }

            return;
        }

        _data.SelectedYear = periodDate.Year;
        _data.SelectedMonth = periodDate.Month;

        await LoadTimesheetDataAsync();

        await UpdateEmployeesAnomaliesFilterIfNeededAsync();
    }

    public async Task RefreshDataAsync()
    {
        await LoadTimesheetDataAsync();
    }

    public IEnumerable<TimesheetRowModel> GetSelectedRows()
    {
        // A row counts as selected only when it has DayData with Selected set. Rows without
        // DayData are never selected.
        return Data.TimesheetDataRows.Where(o => o.DayData?.Selected ?? false).ToArray();
    }

    public IEnumerable<DateTime> GetSelectedDays()
    {
        return GetSelectedRows().Select(o => o.Date).ToArray();
    }

    public IEnumerable<TimesheetDayData> GetSelectedDayData()
    {
        // The null-forgiving operator is valid because rows without DayData are filtered out
        // first.
        return GetSelectedRows().Where(o => o.DayData != null).Select(o => o.DayData).ToArray()!;
    }

    public async Task ReplaceResultsInSelectionAsync(long idBaseVoiceToReplace, long? idBaseVoiceToApply, bool deleteResults)
    {
        IEnumerable<DateTime> daysToReplace = GetSelectedDays();

        await _timesheetRpc.ReplaceBaseVoiceAndSetAsManualAsync(Data.IdSelectedEmployee, daysToReplace, idBaseVoiceToReplace, idBaseVoiceToApply, deleteResults).ConfigureAwait(false);
    }

    /// <summary>
    /// Computes the whole selected month, from its first day to the end of the month, for the
    /// selected employee only.
    /// </summary>
    public async Task ComputeAsync()
    {
        var beginDate = new DateTime(Data.SelectedYear, Data.SelectedMonth, 1);
        var endDate = UtilDateTime.GetEndOfMonth(beginDate);

        await _timesheetRpc.ComputeDatesRangeAsync(IdCompany, new long[] { Data.IdSelectedEmployee }, beginDate, endDate, true);
    }

    public async Task RecalculateAsync()
    {
        await _timesheetRpc.RecalculateAsync(IdCompany, new long[] { Data.IdSelectedEmployee });
    }

    /// <summary>
    /// Empties each row's clockings, results and day data but keeps the rows themselves, so the
    /// grid still shows every day.
    /// </summary>
    private void ClearDataRows()
    {
        foreach (var dataRow in Data.TimesheetDataRows)
        {
            dataRow.Clockings.Clear();
            dataRow.Results.Clear();
            dataRow.DayData = null;
        }
    }

    /// <summary>
    /// Checks run in this order: not initialized, then no selected employee (rows cleared), then
    /// outside the data visibility period (empty rows, jobs and totals, plus a warning). Only after
    /// all three does it fetch the full month and replace jobs, totals and rows.
    /// </summary>
    public async Task LoadTimesheetDataAsync()
    {
        if (!_initialized)
        {
            return;
        }

        if (GetSelectedEmployee() == null)
        {
            ClearDataRows();

            return;
        }

        if (!await _dataVisibilityPeriodCheckService.IsInDataVisibilityPeriodAsync(_data.SelectedYear, _data.SelectedMonth))
        {
            _data.JobItems = new Dictionary<long, JobListItemData>();
            _data.TimesheetTotals = new Dictionary<long, decimal>();
            // With no rows the column counts drop to their minimums of 2 and 3.
            UpdateTimesheedDataRows(Array.Empty<TimesheetRowModel>());

            _appCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_NoDataFoundInSelectedPeriod, ToastMessageType.Warning);

            return;
        }

        var beginDate = new DateTime(_data.SelectedYear, _data.SelectedMonth, 1);
        var endDate = UtilDateTime.GetEndOfMonth(beginDate);

        var getTimesheetDataModelArgs = new GetTimesheetDataModelArgs(
            beginDate, endDate,
            IdCompaniesGroup, IdCompany,
            GetSelectedEmployee()?.Id ?? 0,
            _data.BaseVoices, _data.ClockingCausals.Values,
            IsEmployeeUser);

        var timesheetDataModel = await _timesheetFacade.GetTimesheetDataModelAsync(getTimesheetDataModelArgs);

        _data.JobItems = timesheetDataModel.JobListItems.ToDictionary(o => o.Id);
        _data.TimesheetTotals = timesheetDataModel.Totals;
        UpdateTimesheedDataRows(timesheetDataModel.Rows);
    }

    /// <summary>
    /// Reloads a day range and merges it into the displayed month without a full reload. toDate
    /// defaults to fromDate, giving a single day. It skips the initialization, employee and
    /// visibility checks done by the parameterless overload.
    /// </summary>
    public async Task LoadTimesheetDataAsync(DateTime fromDate, DateTime? toDate = null)
    {
        var args = new GetTimesheetDataModelArgs(fromDate, toDate ?? fromDate, IdCompaniesGroup, IdCompany, _data.IdSelectedEmployee,
            _data.BaseVoices, _data.ClockingCausals.Values, IsEmployeeUser);
        var timesheetDataModel = await _timesheetFacade.GetTimesheetDataModelAsync(args);

        List<TimesheetRowModel> rows = _data.TimesheetDataRows.ToList();
        var updatedRows = new List<TimesheetRowModel>();

        //update existing rows
        foreach (TimesheetRowModel incomingRow in timesheetDataModel.Rows)
        {
            // Rows are matched by day-of-month only, so the range must lie within the displayed
            // month. Single throws when no row, or more than one, has that day.
            TimesheetRowModel existingRow = rows.Where(o => o.Date.Day == incomingRow.Date.Day).Single();
            rows.Remove(existingRow);
            updatedRows.Add(existingRow);

            if (incomingRow.DayData != null && existingRow.DayData != null)
            {
                // Carries the user's selection flag over to the replacement row.
                incomingRow.DayData.Selected = existingRow.DayData.Selected;
            }

            rows.Add(incomingRow);
        }

        // Replaced rows were appended at the end, so the list is sorted by date again before the
        // column counts are recomputed.
        UpdateTimesheedDataRows(rows.OrderBy(o => o.Date));

        // Jobs are only added, never removed or replaced.
        foreach (JobListItemData job in timesheetDataModel.JobListItems)
        {
            if (!_data.JobItems.ContainsKey(job.Id))
            {
                _data.JobItems.Add(job.Id, job);
            }
        }

        // Totals are adjusted instead of refetched. Old row results are subtracted, truncated to
        // whole numbers and floored at 0, and only for voices already present. New nonzero results
        // are then added, also truncated. For example, a total of 10 with an old value of 3.5 and
        // a new value of 4 gives 10 − 3 = 7, then 7 + 4 = 11.
        foreach (TimesheetRowModel row in updatedRows)
        {
            foreach (CurrentResult2 result in row.Results)
            {
                if (result.ResultValue > 0 && _data.TimesheetTotals.ContainsKey(result.IdVoice))
                {
                    decimal oldValue = _data.TimesheetTotals[result.IdVoice];
                    _data.TimesheetTotals[result.IdVoice] = Math.Max(oldValue - (int)result.ResultValue, 0);
                }
            }
        }

        foreach (TimesheetRowModel row in timesheetDataModel.Rows)
        {
            foreach (CurrentResult2 result in row.Results)
            {
                if (result.ResultValue == 0)
                {
                    continue;
                }

                _data.TimesheetTotals.TryGetValue(result.IdVoice, out decimal oldValue);

                oldValue += (int)result.ResultValue;
                _data.TimesheetTotals[result.IdVoice] = oldValue;
            }
        }
    }

    /// <summary>
    /// Copies results from one working day to the target working days for the selected employee.
    /// </summary>
    public async Task PasteResultsAsync(long idWorkingDayCopiedResults, IEnumerable<long> idTargetWorkingDays)
    {
        await _timesheetRpc.CopyPasteResultsAsync(_data.IdSelectedEmployee, idWorkingDayCopiedResults, idTargetWorkingDays);
    }

    public async Task PasteClockingsAsync(long idWorkingDayCopiedClockings, IEnumerable<long> idTargetWorkingDays)
    {
        // The selected employee id is passed in both employee positions, so clockings are copied
        // within the same employee.
        await _timesheetRpc.CopyPasteClockingsAsync(_data.IdSelectedEmployee, _data.IdSelectedEmployee, idWorkingDayCopiedClockings, idTargetWorkingDays);
    }

    /// <summary>
    /// Uses the data object's own selected employee and that employee's company id. An employee
    /// must be selected.
    /// </summary>
    public async Task CreateOvertimeAuthorizedRequestAndComputeAsync(IEnumerable<DateTime> dates, TimeSpan maxTimeToAuthorize, TimeSpan forceTime)
    {
        Employee2? employee = _data.GetSelectedEmployee();
        await _timesheetFacade.CreateOvertimeAuthorizedRequestAndComputeAsync(employee!.IdCompany, employee!.Id, dates, maxTimeToAuthorize, forceTime);
    }

    #endregion
}
