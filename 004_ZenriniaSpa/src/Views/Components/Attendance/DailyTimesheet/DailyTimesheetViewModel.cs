/*
 * Drives a daily timesheet screen that shows every visible employee's clockings and results for
 * one selected date. Setup loads reference data into one DailyTimesheetData: base voices, clocking
 * causals, attendance terminals and qualifications. It then subscribes to each shared state
 * service so that later changes reload that set. Only after that does it mark itself initialized
 * and load the rows for the date from the timesheet facade. The row loader sorts rows by employee
 * name and sizes the clocking and result columns. Most public methods pass edits to the facade or
 * RPC without reloading, so callers refresh afterwards with RefreshDataAsync or the per-employee
 * LoadTimesheetDataAsync overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Facade.Attendance;
using Zenrinia.Spa.Facade.Attendance.Data;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Companies;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayClockingsEdit;

namespace Zenrinia.Spa.Views.Components.Attendance.DailyTimesheet;

public class DailyTimesheetViewModel : BaseViewModel
{
    /// <summary>
    /// The latest pickable date is 31 December of StaticSettings.DefaultMaximumYear.
    /// </summary>
    public DateTime MaxSelectableDate { get; } = new DateTime(StaticSettings.DefaultMaximumYear, 12, 31);

    /// <summary>
    /// Set by OnInitAsync once the reference data is loaded. Until then, the parameterless
    /// LoadTimesheetDataAsync does nothing.
    /// </summary>
    private bool _initialized;
    private readonly IAppCommonsService _appCommons;

    private readonly BaseVoicesSharedStateService       _baseVoicesState;
    private readonly ClockingCausalsSharedStateService  _clockingCausalsState;
    private readonly ClockingTerminalsSharedStateService _clockingTerminalsState;
    private readonly QualificationsSharedStateService   _qualificationsState;

    private readonly ITimesheetFacade                   _timesheetFacade;
    private readonly IEmployeeRpc                        _employeeRpc;
    private readonly ITimesheetRpc                      _timesheetRpc;

    /// <summary>
    /// This single instance holds all screen state. The view reads it through the Data interface,
    /// and this class writes to it directly.
    /// </summary>
    private readonly DailyTimesheetData                 _data = new DailyTimesheetData();
    private readonly IDataVisibilityPeriodCheckService  _dataVisibilityPeriodCheckService;
    private readonly EmployeesSharedStateService        _employeesState;
    private readonly EmployeeJobsStateService           _employeeJobsState;


    public DailyTimesheetViewModel( IAppCommonsService appCommons
                                  , ClockingCausalsSharedStateService clockingCausalsState
                                  , ClockingTerminalsSharedStateService clockingTerminalsState
                                  , BaseVoicesSharedStateService baseVoicesState
                                  , EmployeeJobsStateService employeeJobsState
                                  , EmployeesSharedStateService employeesState
                                  , QualificationsSharedStateService qualificationsState
                                  , IEmployeeRpc employeeRpc
                                  , ITimesheetRpc timesheetRpc
                                  , ITimesheetFacade timesheetFacade
                                  , IDataVisibilityPeriodCheckService dataVisibilityPeriodCheckService )
    {
        _appCommons                      = appCommons;
        _clockingCausalsState            = clockingCausalsState;
        _clockingTerminalsState          = clockingTerminalsState;
        _baseVoicesState                 = baseVoicesState;
        _employeeJobsState               = employeeJobsState;
        _employeesState                  = employeesState;
        _timesheetFacade                 = timesheetFacade;
        _timesheetRpc                    = timesheetRpc;
        _qualificationsState             = qualificationsState;
        _employeeRpc                     = employeeRpc;
        _dataVisibilityPeriodCheckService = dataVisibilityPeriodCheckService;
    }


    public IDailyTimesheetData Data => _data;

    public long IdDomain       => _appCommons.AppContext.IdDomain;
    public long IdCompany      => _appCommons.AppContext.IdCompany;
    public long IdCompaniesGroup => _appCommons.AppContext.IdCompaniesGroup;
    public DateTime MinSelectableDate => StaticSettings.DefaultMinimumDate;


    // lifecycle
    protected override void OnInit()
    {
        base.OnInit();
        // Runs the row update with an empty list so the column counts get their minimums (2
        // clocking and 3 result columns) before any async load. The returned task is discarded, so
        // the row assignment can finish after OnInit returns.
        SetupTimesheetData();
    }

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();
        await SetupTimesheetDataAsync();
        // The flag is set after SetupTimesheetDataAsync because the load arguments carry the
        // loaded base voices and causals. It is set before the load because the load returns early
        // while the flag is false.
        _initialized = true;
        await LoadTimesheetDataAsync();
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        // Removes the same four handlers that SetupTimesheetDataAsync subscribed, so no reload
        // runs on a disposed view model.
        _baseVoicesState.Unsubscribe(HandleBaseVoicesStateChanged);
        _clockingCausalsState.Unsubscribe(HandleClockingCausalStateChanged);
        _clockingTerminalsState.Unsubscribe(HandleClockingTerminalsStateChanged);
        _qualificationsState.Unsubscribe(HandleQualificationsStateChanged);
    }


    // state events handlers
    private async Task HandleBaseVoicesStateChanged(StateChangedEventArgs a)
    {
        // Each state handler reloads its whole set from the shared state service instead of
        // applying a diff.
        await LoadBaseVoicesAsync();
    }

    private async Task HandleClockingCausalStateChanged(StateChangedEventArgs a)
    {
        await LoadClockingCausalsAsync();
    }

    private async Task HandleClockingTerminalsStateChanged(StateChangedEventArgs a)
    {
        await LoadClockingTerminalsAsync();
    }

    private async Task HandleQualificationsStateChanged(StateChangedEventArgs a)
    {
        await LoadQualificationsAsync();
    }


    // data loading
    private async Task LoadClockingCausalsAsync()
    {
        var entities = await _clockingCausalsState.GetEntitiesAsync();
        _data.SetClockingCausals(entities);
        await NotifyDataChangedAsync();
    }

    private async Task LoadBaseVoicesAsync()
    {
        var entities = await _baseVoicesState.GetEntitiesAsync();
        _data.SetBaseVoices(entities);
        await NotifyDataChangedAsync();
    }

    private async Task LoadQualificationsAsync()
    {
        var entities = await _qualificationsState.GetEntitiesAsync();
        // Unlike the base voice and causal loaders, this raises no data-changed notification.
        _data.SetQualifictions(entities);
    }

    private void SetupTimesheetData()
    {
        List<TimesheetRowModel> rowsData = new List<TimesheetRowModel>();
        _ = UpdateTimesheedDataRows(rowsData);
    }

    private async Task SetupTimesheetDataAsync()
    {
        // Each set is loaded once before its handler is subscribed, so the first values are in
        // _data before the first timesheet load reads them.
        await LoadBaseVoicesAsync();
        _baseVoicesState.Subscribe(HandleBaseVoicesStateChanged);

        await LoadClockingCausalsAsync();
        _clockingCausalsState.Subscribe(HandleClockingCausalStateChanged);

        await LoadClockingTerminalsAsync();
        _clockingTerminalsState.Subscribe(HandleClockingTerminalsStateChanged);

        await LoadQualificationsAsync();
        _qualificationsState.Subscribe(HandleQualificationsStateChanged);
    }


    // dates utility
    private DateTime GetShiftedDayDate(int days)
    {
        DateTime? currentDate = _data.SelectedDate;
        // With no date selected, the result is today whatever the shift. Otherwise the shift is
        // added; for example, a selected 10 March with -1 gives 9 March.
        if (currentDate == null) currentDate = UtilDateTime.Today;
        else currentDate = currentDate.Value.AddDays(days);
        return currentDate.Value;
    }


    // tables render setup
    private async Task UpdateTimesheedDataRows(IEnumerable<TimesheetRowModel> rows)
    {
        int clockingMaxCols = 0;
        int resultMaxCols = 0;
        foreach (TimesheetRowModel rowData in rows)
        {
            // Clockings are shown in In/Out pairs, one pair per column, rounding up. For example,
            // 5 clockings give 5/2 = 2 plus 1 for the leftover, so 3 columns; 4 give 2.
            clockingMaxCols = Math.Max(rowData.Clockings.Count / 2 + ((rowData.Clockings.Count % 2 > 0) ? 1 : 0), clockingMaxCols);
            if (rowData.Results.Count > resultMaxCols) resultMaxCols = rowData.Results.Count;
        }

        // Floors of 2 clocking and 3 result columns keep the table shape when there are no rows or
        // only short ones.
        _data.ClockingColumnsNumberToRender = Math.Max(2, clockingMaxCols);
        _data.ResultColumnsNumberToRender   = Math.Max(3, resultMaxCols);

        IReadOnlyList<Employee2> emps      = await _employeesState.GetEntitiesAsync();
        // ToDictionary throws if two employees share an Id.
        Dictionary<long, Employee2> employees = emps.ToDictionary(o => o.Id);
        // Rows whose DayData is null or whose employee is not found sort on the empty string, so
        // they come before named rows. OrderBy is stable, so rows with equal names keep their
        // incoming order.
        _data.TimesheetDataRows = rows.OrderBy(
            o => employees.GetValueOrDefault(o.DayData?.IdEmployee ?? 0)?.GetLastFirstName() ?? string.Empty
        ).ToArray();
    }


    // filters and sorting methods
    private async Task UpdateEmployeesAnomaliesFilterIfNeededAsync()
    {
        // The anomaly list depends on the selected date, so it is re-fetched only when that filter
        // is active.
        if ( Data.CurrentEmployeesFilter != EmployeesFilter.WithAnomalies ) return;

        await SetEmployeesFilterAsync( EmployeesFilter.WithAnomalies);
    }

    public void SetEmployeesSorting( EmployeesSorting sorting )
    {
        Data.CurrentEmployeesSorting = sorting;
        // The visible employee list is recomputed from the new sorting at once.
        _data.UpdateVisibleEmployees();
    }

    public async Task SetEmployeesFilterAsync( EmployeesFilter filter )
    {
        if ( filter == EmployeesFilter.WithAnomalies )
        {
            // The WithAnomalies filter requires a selected date; if SelectedDate is null, reading
            // Value throws.
            DateTime selectedDate = _data.SelectedDate!.Value;
            // Passing the same date as start and end limits the anomaly query to the single
            // selected day.
            Data.IdEmployeesWithAnomalies = await _employeeRpc.GetEmployeeIdsWithAnomaliesAsync( IdCompany, selectedDate, selectedDate );
        }

        Data.CurrentEmployeesFilter = filter;
        _data.UpdateVisibleEmployees();
    }

    public string CreateEmployeeComboboxTemplateLabel( ValueLabelItem item )
    {
        // The non-breaking space keeps the second line in place when the employee has no known
        // qualification.
        string valueString = "&nbsp;";
        // Each combo item's Tag must be an Employee2, or the cast throws.
        long idQualification = ((Employee2) item.Tag).IdQualification;
        if (idQualification > 0 && _data.Qualifications.TryGetValue( idQualification, out var qualification )) valueString = WebUtility.HtmlEncode( qualification.Name );
        
        // The label and qualification name are HTML-encoded because they are inserted into markup.
        return $"<div class=\"employee-combo-item\">{WebUtility.HtmlEncode( item.Label )}<br/><span class=\"employee-info\">{valueString}</span></div>";
    }
    
    
    // terminals loading
    private async Task LoadClockingTerminalsAsync()
    {
        // Only terminals of type Attendance reach the timesheet.
        ClockingTerminal2[] terminals = (await _clockingTerminalsState.GetEntitiesAsync()).Where(o => o.TerminalType == ClockingTerminalType2.Attendance)
                                                                                          .ToArray();
        _data.SetClockingTerminals(terminals);
    }

    // other loading/saving methods
    public Task SetDayAsManualAsync( TimesheetDayData dayData )
    {
        List<long> idWorkingDaysToSetAsManual = new();
        List<DateTime> daysToSetAsManual = new();

        // An existing working day is identified by its Id. A day that has no working day yet is
        // sent by date, so exactly one of the two lists gets an entry.
        if ( dayData.WorkingDay != null )
        {
            idWorkingDaysToSetAsManual.Add( dayData.WorkingDay!.Id );
        }
        else
        {
            daysToSetAsManual.Add( dayData.Date );
        }

        return _timesheetFacade.SetWorkingDaysAsManual( IdCompany, dayData.IdEmployee, idWorkingDaysToSetAsManual, daysToSetAsManual );
    }

    public Task SetDayAsAutomaticAsync( TimesheetDayData dayData )
    {
        // Requires dayData.WorkingDay to be non-null, since only an existing working day can be
        // switched back to automatic.
        return _timesheetFacade.SetWorkingDaysAsAutomatic( IdCompany, dayData.IdEmployee, new[] { dayData.WorkingDay!.Id } );
    }

    public Task DeleteWorkingDayResultAsync( long idCurrentResult )
    {
        return _timesheetFacade.DeleteManualResult(  IdCompany, idCurrentResult );
    }

    public Clocking2 CreateNewManualClocking( TimesheetDayData dayData, int? proposeClockingDirectionForClockingColIndex )
    {
        // The new clocking defaults to a valid manual In clocking for the employee at
        // dayData.Date, with source and final values equal.
        var newClocking = new Clocking2
        {
            IdAssociatedEmployee   = dayData.IdEmployee,
            IdCompany             = IdCompany,
            SourceDirection       = ClockingDirectionType2.In,
            FinalDirection        = ClockingDirectionType2.In,
            SourceDateTimeClocking = dayData.Date,
            FinalDateTimeClocking  = dayData.Date,
            Source              = ClockingSourceType2.Manual,
            State               = ClockingState2.Valid
        };

        if (proposeClockingDirectionForClockingColIndex != null)
        {
            // The column index picks the direction: even indexes are In and odd are Out. For
            // example, 0 gives In and 3 gives Out.
            ClockingDirectionType2 newClockingDirection = proposeClockingDirectionForClockingColIndex.Value % 2 == 0 ? ClockingDirectionType2.In : ClockingDirectionType2.Out;
            newClocking.SourceDirection = newClockingDirection;
            newClocking.FinalDirection  = newClockingDirection;
        }
        else
        {
            // With no column given, the direction follows the latest valid clocking by source
            // time.
            Clocking2? lastValidClocking = dayData
                                           .ValidClockings
                                           .OrderBy( o => o.SourceDateTimeClocking )
                                           .LastOrDefault();

            // Only a final In before it turns the new clocking into Out. Otherwise, including when
            // there are no valid clockings, it stays In.
            if ( lastValidClocking is { FinalDirection: ClockingDirectionType2.In } )
            {
                newClocking.SourceDirection = ClockingDirectionType2.Out;
                newClocking.FinalDirection  = ClockingDirectionType2.Out;
            }
        }

        return newClocking;
    }

    public async Task SaveDayClockingChangesAsync(DayClockingChanges changes, bool compute)
    {
        foreach ( var clocking in changes.ToSave )
        {
            // Clockings with Id 0 are new, so they get the employee and company from the changes
            // before saving.
            if ( clocking.Id == 0 )
            {
                clocking.IdAssociatedEmployee = changes.IdEmployee;
                clocking.IdCompany            = IdCompany;
            }

            // Each save and delete passes false for computing, so the day is computed at most once
            // at the end, and only when compute is true.
            await _timesheetFacade.SaveClockingAndReplaceIfNotManualAsync( clocking, false );
        }

        foreach ( var clocking in changes.ToDeleteOrHide )
        {
            await _timesheetFacade.DeleteOrHideClockingAsync( clocking, false );
        }

        if ( compute) await _timesheetFacade.ForceComputeDayAsync( IdCompany, changes.IdEmployee, changes.Date, false );
    }

    public Task SaveClockingAsync( Clocking2 clocking, bool compute )
    {
        return _timesheetFacade.SaveClockingAndReplaceIfNotManualAsync( clocking, compute );
    }

    public async Task SaveWorkingDayRemarksAsync( TimesheetDayData dayData, string remarks )
    {
        // If the day has no info record yet, a new one is built for the day and employee.
        WorkingDayInfo2 wdi = dayData.WorkingDayInfo ?? new() { DayDate = dayData.Date, IdEmployee = dayData.IdEmployee };
        wdi.Remarks = remarks;
        
        WorkingDayInfo2 saved = await _timesheetRpc.SaveWorkingDayInfoAsync( wdi );
        // The saved record returned by the RPC replaces the local one, so later saves send the
        // server's version.
        dayData.WorkingDayInfo = saved;
    }

    public Task SaveManualResultAsync( IEnumerable<long> idEmployees, CurrentResult2 currentResult )
    {
        // One manual result is applied to every given employee on the selected date only, which
        // must be set.
        return _timesheetFacade.SaveManualResult( IdCompany, idEmployees, new[] { _data.SelectedDate!.Value }, currentResult);
    }

    public Task ForceComputeDayAsync( TimesheetDayData dayData )
    {
        return _timesheetFacade.ForceComputeDayAsync( IdCompany, dayData.IdEmployee, dayData.Date, false );
    }

    public Task DeleteOrHideClockingAsync( Clocking2 clocking, bool compute )
    {
        return _timesheetFacade.DeleteOrHideClockingAsync( clocking, compute );
    }

    public Dictionary<long, ClockingCausal2> GetClockingCausals()
    {
        return _data.ClockingCausals;
    }

    public IEnumerable<BaseVoice2> GetBaseVoices()
    {
        return _data.BaseVoices.Values;
    }

    public async Task<IEnumerable<Job2>> GetEmployeeJobsAsync( long idEmployee )
    {
        // Jobs are first loaded into the shared jobs state and then read from it. An employee with
        // no assigned jobs yields an empty sequence.
        await _employeeJobsState.LoadEmployeeJobsAsync( idEmployee );
        _employeeJobsState.State.EmployeesJobs.TryGetJobsAssigned( idEmployee, out var jobs );
        return jobs ?? Array.Empty<Job2>();
    }

    public async Task<string> GetJobNameForEmployee( long idEmployee, long idJob )
    {
        // Loads the employee's jobs if needed. The name is the empty string when the job is not
        // assigned. SingleOrDefault throws if two assigned jobs share the Id.
        await GetEmployeeJobsAsync( idEmployee );
        if ( _employeeJobsState.State.EmployeesJobs.TryGetJobsAssigned( idEmployee, out var jobs ) )
        {
           Job2? job = jobs?.Where( o => o.Id == idJob ).SingleOrDefault();
           if ( job != null ) return job.Name;
        }

        return string.Empty;
    }

    public async Task SetSelectedDayDateAsync( DateTime? date  )
    {
        // Non-null dates outside the default visible period are rejected and the selection stays
        // as it was. A null date passes and clears the rows through LoadTimesheetDataAsync.
        if (date is { } && !StaticSettings.IsInDefaultVisiblePeriodDate( (DateTime) date ) )
        {
            // The warning appears only when moving to an earlier date. With no current date, the
            // comparison is false and no toast is shown.
            if ( date < _data.SelectedDate ) _appCommons.ApplicationStateFacade.ShowToast( AppStrings.Alert_DataOutOfOnlinePeriod, ToastMessageType.Warning );    
            return;
        }

        _data.SelectedDate = date;
        await LoadTimesheetDataAsync();
        // Runs after the rows load so the anomaly filter uses the new date.
        await UpdateEmployeesAnomaliesFilterIfNeededAsync();
    }

    public async Task MoveToNextDayAsync()
    {
        DateTime date = GetShiftedDayDate( 1 );
        await SetSelectedDayDateAsync( date );
    }

    public async Task MoveToPreviousDayAsync()
    {
        DateTime date = GetShiftedDayDate( -1 );
        await SetSelectedDayDateAsync( date );
    }

    public async Task RefreshDataAsync()
    {
        await LoadTimesheetDataAsync();
    }

    public IEnumerable<TimesheetRowModel> GetSelectedRows()
    {
        // A row counts as selected only when its DayData exists and has Selected set to true.
        return Data.TimesheetDataRows.Where( o => o.DayData?.Selected == true ).ToArray( );
    }

    public IEnumerable<long> GetSelectedEmployees()
    {
        // DayData is non-null here because GetSelectedRows keeps only rows with Selected true.
        return GetSelectedRows().Select( o => o.DayData.IdEmployee ).ToArray();
    }

    public IEnumerable<TimesheetDayData> GetSelectedDayData()
    {
        return GetSelectedRows().Where( o => o.DayData is not null ).Select( o => o.DayData! ).ToArray();
    }


    public async Task ComputeAsync()
    {
        // Without a selected date there is nothing to compute. Otherwise the range starts and ends
        // on that date and covers all employees to show.
        if ( _data.SelectedDate is not {} from ) return;

        await _timesheetRpc.ComputeDatesRangeAsync( IdCompany, Data.IdEmployeesToShow, from, from, true );
    }

    public async Task RecalculateAsync()
    {
        await _timesheetRpc.RecalculateAsync( IdCompany, Data.IdEmployeesToShow );
    }

    private void ClearDataRows()
    {
        // The existing row objects are emptied in place rather than replaced, so the row count and
        // order stay the same.
        foreach ( var rowData in Data.TimesheetDataRows )
        {
            rowData.Clockings.Clear();
            rowData.Results.Clear();
            rowData.DayData = null;
        }
    }

    public async Task LoadTimesheetDataAsync()
    {
        // Calls made before initialization finishes are ignored; OnInitAsync performs the first
        // load itself.
        if (!_initialized) return;

        DateTime? from = _data.SelectedDate;
        if (!from.HasValue)
        {
            ClearDataRows();
            return;
        }

        // Outside the data visibility period, the jobs and rows are emptied, the column counts
        // fall back to their minimums and a warning is shown.
        if ( !await _dataVisibilityPeriodCheckService.IsExactDateInDataVisibilityPeriodAsync( from.Value ) )
        {
            _data.JobItems       = new Dictionary<long, Rpc.Jobs.Data.JobListItemData>();
            await UpdateTimesheedDataRows( Array.Empty<TimesheetRowModel>() );
            _appCommons.ApplicationStateFacade.ShowToast( AppStrings.Alert_NoDataFoundInSelectedPeriod, ToastMessageType.Warning );
            return;
        }

        // The request sends the currently loaded base voices and causal values along with the date
        // and employees.
        GetDailyTimesheetDataModelArgs args = new GetDailyTimesheetDataModelArgs( from.Value, IdCompaniesGroup, IdCompany, _data.IdEmployeesToShow, _data.BaseVoices, _data.ClockingCausals.Values );

        TimesheetDataModel timesheetData = await _timesheetFacade.GetDailyTimesheetDataModelAsync( args );

        _data.JobItems       = timesheetData.JobListItems.ToDictionary( o => o.Id );
        await UpdateTimesheedDataRows( timesheetData.Rows );
    }

    /// <summary>
    /// Reloads only the given employees and merges their rows into the current table. Unlike the
    /// parameterless overload, it does not check initialization or the visibility period.
    /// </summary>
    public async Task LoadTimesheetDataAsync( IEnumerable<long> idEmployees )
    {
        DateTime? from = _data.SelectedDate;
        if (!from.HasValue) return;

        GetDailyTimesheetDataModelArgs args = new GetDailyTimesheetDataModelArgs( from.Value, IdCompaniesGroup, IdCompany, idEmployees, _data.BaseVoices, _data.ClockingCausals.Values );
        TimesheetDataModel timesheetData = await _timesheetFacade.GetDailyTimesheetDataModelAsync( args );

        List<TimesheetRowModel> rows = _data.TimesheetDataRows.ToList();

        foreach ( TimesheetRowModel incomingRow in timesheetData.Rows )
        {
            // keep selected status from old data
            TimesheetRowModel? old = rows.Where( o => o.DayData != null && incomingRow.DayData != null && o.DayData.IdEmployee == incomingRow.DayData.IdEmployee).SingleOrDefault(); 
            if ( old != null ) rows.Remove( old );
            // The selection carries over to the new row, so a refresh does not clear the user's
            // checkboxes.
            if ( incomingRow.DayData != null && old?.DayData != null ) incomingRow.DayData.Selected = old.DayData.Selected;
            
            //replace row with updated data
            rows.Add( incomingRow );
        }

        // Rows are ordered by date first. The row update then sorts them stably by employee name,
        // so the date order holds among equal names.
        await UpdateTimesheedDataRows( rows.OrderBy( o => o.Date ) );

        foreach ( var jobItem in timesheetData.JobListItems )
        {
            // Job items are only added. Entries already present keep their earlier data.
            if ( !_data.JobItems.ContainsKey( jobItem.Id ) )
            {
                _data.JobItems.Add( jobItem.Id, jobItem );
            }
        }
    }

    public async Task PasteResultsAsync( long idTargetEmployee, long idWorkingDayCopiedResults, IEnumerable<long> idTargetWorkingDays )
    {
        // Pasting does not reload the rows.
        await _timesheetRpc.CopyPasteResultsAsync( idTargetEmployee, idWorkingDayCopiedResults, idTargetWorkingDays );
        await Task.CompletedTask;
    }

    public async Task PasteClockingsAsync( long idSourceEmployee, long idTargetEmployee, long idWorkingDayCopiedClockings, IEnumerable<long> idTargetWorkingDays )
    {
        await _timesheetRpc.CopyPasteClockingsAsync( idSourceEmployee, idTargetEmployee, idWorkingDayCopiedClockings, idTargetWorkingDays );
        await Task.CompletedTask;
    }

    public async Task CreateOvertimeAuthorizedRequestAndComputeAsync(long idTargetEmployee, IEnumerable<DateTime> dates, TimeSpan maxTimeToAuthorize, TimeSpan forceTime)
    {
        // The company Id comes from the app context, the same value the IdCompany property
        // returns.
        await _timesheetFacade.CreateOvertimeAuthorizedRequestAndComputeAsync( _appCommons.AppContext.IdCompany, idTargetEmployee, dates, maxTimeToAuthorize, forceTime );
    }
}
