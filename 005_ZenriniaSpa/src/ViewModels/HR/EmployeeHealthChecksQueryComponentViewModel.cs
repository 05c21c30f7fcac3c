/*
 * Drives a health-check search for employees of the current company. On init it caches employee
 * and category labels on EmployeeHealthCheckInfoDataView and subscribes to reload them when either
 * shared state changes. Dispose removes both subscriptions. PerformSearchAsync turns the search
 * form into an RPC query, pairs each result with its employee from shared state, and replaces
 * DataItems.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.HR.Data;
using Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Spa.ViewModels.HR;

public class EmployeeHealthChecksQueryComponentViewModel : BaseViewModel
{
    private readonly EmployeesSharedStateService  _employeesState;
    private readonly EmployeeCategoriesSharedStateService  _employeeCategoriesState;
    private readonly IAppCommonsService _commons;
    private readonly IEmployeeHealthCheckRpc _employeeHealthCheckRpc;

    /// <summary>
    /// Starts as an empty array so the grid never binds to null. It is replaced on each search and
    /// reset by ClearData.
    /// </summary>
    public EmployeeHealthCheckInfoDataView[] DataItems { get; set; } = Array.Empty<EmployeeHealthCheckInfoDataView>();

    public IEnumerable<EmployeeHealthCheckInfoDataView> SelectedItems { get; set; } = Enumerable.Empty<EmployeeHealthCheckInfoDataView>();

    public EmployeeHealthChecksSearchModel SearchFormModel { get; set; } = new ();

    public EmployeeHealthChecksQueryComponentViewModel(
        IAppCommonsService commons, 
        EmployeesSharedStateService  employeesState,
        EmployeeCategoriesSharedStateService employeeCategoriesState,
        IEmployeeHealthCheckRpc employeeHealthCheckRpc)
    {
        _commons = commons;
        _employeesState = employeesState;
        _employeeCategoriesState = employeeCategoriesState;
        _employeeHealthCheckRpc = employeeHealthCheckRpc;
    }

    /// <summary>
    /// Both label sets are loaded before the subscriptions are made.
    /// </summary>
    protected async override Task OnInitAsync()
    {
        await LoadEmployeesAsync();
        await LoadEmployeeCategoriesAsync();

        _employeesState.Subscribe(HandleEmployeeStateChanged);
        _employeeCategoriesState.Subscribe(HandleEmployeeCategoryStateChanged);
    }

    /// <summary>
    /// The same handler delegates that were subscribed are removed before the base class disposes.
    /// </summary>
    protected override void OnDispose()
    {
        _employeesState.Unsubscribe(HandleEmployeeStateChanged);
        _employeeCategoriesState.Unsubscribe(HandleEmployeeCategoryStateChanged);
        base.OnDispose();
    }

    private Task HandleEmployeeStateChanged(StateChangedEventArgs args)
    {
        return LoadEmployeesAsync();
    }

    private Task HandleEmployeeCategoryStateChanged(StateChangedEventArgs args)
    {
        return LoadEmployeeCategoriesAsync();
    }

    private async Task LoadEmployeesAsync()
    {
        var employees = await _employeesState.GetEntitiesAsync();
        EmployeeHealthCheckInfoDataView.EmployeesLabels = employees.ToValueLabels().ToDictionary();
    }

    private async Task LoadEmployeeCategoriesAsync()
    {
        var employees = await _employeeCategoriesState.GetEntitiesAsync();
        // Despite its name, the local holds employee categories.
        EmployeeHealthCheckInfoDataView.EmployeeCategoriesLabels = employees.ToValueLabels().ToDictionary();
    }

    public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
    {
        // The selection is cleared first, so no row from the previous results stays selected.
        SelectedItems = Enumerable.Empty<EmployeeHealthCheckInfoDataView>();

        var args = new GetEmployeeHealthChecksInfoArgs
        {
            IdCompany = _commons.AppContext.IdCompany,
            IdEmployees = idEmployees,
            FromDate = SearchFormModel.FromDate.GetValueOrDefault(UtilDateTime.Today),
            ToDate = SearchFormModel.ToDate.GetValueOrDefault(UtilDateTime.Today),
            FilterByNextVisitDate = SearchFormModel.FilterDateType == EmployeeHealthCheckFilterDateType.NextCheckDate,
            NotSuitableOnly = SearchFormModel.NotSuitable,
            WithLimitationsOnly = SearchFormModel.WithLimitations,
            WithPrescriptionsOnly = SearchFormModel.WithPrescriptions
        };

        var employees = await _employeesState.GetEntitiesAsync();
        var employeesById = employees.ToDictionary(o => o.Id);

        var reports = await _employeeHealthCheckRpc.GetEmployeeHealthChecksInfoAsync(args);
        // Each report's IdEmployee must be among the cached employees, or the indexer throws
        // KeyNotFoundException and DataItems keeps its earlier value.
        DataItems = reports.Select(o => new EmployeeHealthCheckInfoDataView(o, employeesById[o.IdEmployee])).ToArray();

        // An empty result still replaces DataItems with an empty array before the info toast is
        // shown.
        if (!reports.Any())
        {
            _commons.ApplicationStateFacade.ShowToastInfo(AppStrings.Commons_NoDataToShow);
        }
    }

    public Task<Employee2> GetEmployeeAsync(long id)
    {
        return _employeesState.GetEntityAsync(id);
    }

    /// <summary>
    /// Only the rows are reset here; SelectedItems and the search form keep their values.
    /// </summary>
    internal void ClearData()
    {
        DataItems = Array.Empty<EmployeeHealthCheckInfoDataView>();
    }
}
