/*
 * Backs the result totals view. It keeps the employee labels in
 * ResultTotalsDataView.EmployeesLabels current, exposes base voices, computed voices and single
 * employees from the shared state services, and runs searches through IResultTotalsService. A
 * search combines the company context with SearchFormModel, replaces DataItems with the returned
 * rows, refills the list of fields that have results, and shows an information toast when no rows
 * come back. Employee labels load on init and reload whenever the employee state reports a change,
 * until the handler is unsubscribed on dispose.
 */
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Attendance;
using Zenrinia.Spa.Services.Attendance.Data;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Attendance.ResultTotals;

public class ResultTotalsComponentViewModel:BaseViewModel
{
    private readonly BaseVoicesSharedStateService _baseVoicesState;
    private readonly ComputedVoicesSharedStateService _computedVoicesState;
    private readonly EmployeesSharedStateService _employeesState;
    private readonly IAppCommonsService _commons;
    private readonly IResultTotalsService _resultTotalsService;
    
    /// <summary>
    /// Each row maps a field name to its value. The array starts empty and is replaced, never
    /// modified, by PerformSearchAsync and ClearData.
    /// </summary>
    public Dictionary<string, object>[] DataItems { get; set; } = Array.Empty<Dictionary<string, object>>();
    public ResultTotalsSearchModel SearchFormModel { get; set; } = new ();
    /// <summary>
    /// Get-only and refilled in place by PerformSearchAsync, so anything holding this list instance
    /// sees the latest search's fields.
    /// </summary>
    public  List<string> FieldNamesWithValueInCurrentResults { get; } = new ();
    
    public ResultTotalsComponentViewModel(IAppCommonsService commons,
        BaseVoicesSharedStateService baseVoicesState,
        ComputedVoicesSharedStateService computedVoicesState,
        EmployeesSharedStateService employeesState,
        IResultTotalsService resultTotalsService)
    {
        _baseVoicesState = baseVoicesState;
        _commons = commons;
        _computedVoicesState = computedVoicesState;
        _employeesState = employeesState;
        _resultTotalsService = resultTotalsService;
        
        // The labels are built once here. The init-only properties below can still be replaced by
        // an object initializer.
        TimeFormats = UtilAppLocalization.GetEnumTranslationLabels<TimeFormat>();
        PeriodTypes = UtilAppLocalization.GetEnumTranslationLabels<ResultTotalPeriodType>();
    }

    public IEnumerable<TypedValueLabelItem<TimeFormat>> TimeFormats { get; init; }
    public IEnumerable<TypedValueLabelItem<ResultTotalPeriodType>> PeriodTypes { get; init; }

    public long? ViewedByIdEmployee { get; set; }
    public bool ViewedAsSubstituteResponsible { get; set; }


    protected override async Task OnInitAsync()
    {
        // Loads once before subscribing. After that, each employee state change reloads the whole
        // label dictionary through HandleEmployeeStateChanged.
        await LoadEmployeesAsync();
        _employeesState.Subscribe(HandleEmployeeStateChanged);
    }
    protected override void OnDispose()
    {
        base.OnDispose();
        _employeesState.Unsubscribe(HandleEmployeeStateChanged);
    }

    private Task HandleEmployeeStateChanged(StateChangedEventArgs args)
    {
        return LoadEmployeesAsync();
    }
    
    private async Task LoadEmployeesAsync()
    {
        // The dictionary is assigned wholesale rather than merged, so employees no longer in the
        // state also drop out of the labels.
        ResultTotalsDataView.EmployeesLabels = (await _employeesState.GetEntitiesAsync())
            .ToValueLabels().ToDictionary();
    }
    
    public Task<IReadOnlyList<BaseVoice2>> GetBaseVoices()
    {
        return _baseVoicesState.GetEntitiesAsync();
    }

    public Task<IReadOnlyList<ComputedVoice2>> GetComputedVoices()
    {
        return _computedVoicesState.GetEntitiesAsync();
    }

    public async Task PerformSearchAsync(IEnumerable<long> idEmployees, IEnumerable<string> fieldNamesForTotalRow)
    {
        ResultTotalsDataForGrid data = await _resultTotalsService.GetResultTotalsDataForGridAsync(
            _commons.AppContext.IdCompaniesGroup,
            _commons.AppContext.IdCompany,
            idEmployees,
            SearchFormModel.FromDate ?? UtilDateTime.Today,
            SearchFormModel.ToDate ?? UtilDateTime.Today,
            SearchFormModel.PeriodType,
            SearchFormModel.TimeFormat,
            fieldNamesForTotalRow
        );

        DataItems = data.RowItems.ToArray();
        // Cleared before AddRange so that fields from an earlier search do not linger.
        FieldNamesWithValueInCurrentResults.Clear();
        FieldNamesWithValueInCurrentResults.AddRange(data.VoiceFieldsIdsWithResults);
        
        // An empty result still replaces DataItems and the field list before the no-data toast is
        // shown.
        if (!data.RowItems.Any())
        {
            _commons.ApplicationStateFacade.ShowToast(AppStrings.Commons_NoDataToShow, ToastMessageType.Information);
        }
    }

    public Task<Employee2> GetEmployeeAsync(long id)
    {
        return _employeesState.GetEntityAsync(id);
    }

    /// <summary>
    /// Resets only the rows. FieldNamesWithValueInCurrentResults and SearchFormModel keep their
    /// values.
    /// </summary>
    internal void ClearData()
    {
        DataItems = Array.Empty<Dictionary<string, object>>();
    }
}
