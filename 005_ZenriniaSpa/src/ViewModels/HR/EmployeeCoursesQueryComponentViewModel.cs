/*
 * Backs a query screen for employee course information. OnInitAsync fills the static employee and
 * employee-category label dictionaries of EmployeeCourseInfoDataView from their shared states,
 * then subscribes so each later state change reloads the matching dictionary; OnDispose removes
 * both handlers. PerformSearchAsync sends the form filters and the caller's employee ids to the
 * course RPC, pairs each result with its employee from the employees state to build DataItems, and
 * shows an information toast when nothing comes back. Single courses with their sessions and
 * single employees are fetched on demand for callers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.HR;
using Zenrinia.Spa.Model.HR.EmployeeCourses;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.HR.Data;
using Zenrinia.Spa.Rpc.HR.EmployeeCourses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.ViewModels.HR;

/// <summary>
/// ViewModel for the EmployeeCoursesQueryComponent using shared state.
/// Replaces gRPC calls with cached state operations.
/// </summary>
public class EmployeeCoursesQueryComponentViewModel : BaseViewModel
{
    public EmployeeCourseInfoDataView[] DataItems { get; set; } = [];
    public IEnumerable<EmployeeCourseInfoDataView> SelectedItems { get; set; } = [];

    public EmployeeCoursesSearchModel SearchFormModel { get; set; } = new();

    private readonly EmployeesSharedStateService _employeesState;
    private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;
    private readonly IAppCommonsService _commons;
    private readonly IEmployeeCourseRpc _employeeCourseRpc;

    public EmployeeCoursesQueryComponentViewModel(IAppCommonsService commons,
                                                  EmployeeCategoriesSharedStateService employeeCategoriesState,
                                                  EmployeesSharedStateService employeesState,
                                                  IEmployeeCourseRpc employeeCourseRpc)
    {
        _commons = commons;
        _employeeCategoriesState = employeeCategoriesState;
        _employeesState = employeesState;
        _employeeCourseRpc = employeeCourseRpc;
    }

    protected override async Task OnInitAsync()
    {
        await LoadEmployeesAsync();
        await LoadEmployeeCategoriesAsync();

        // Subscribing after the initial load leaves the handlers for later changes only; OnDispose
        // unsubscribes exactly these two handlers.
        _employeesState.Subscribe(HandleEmployeeStateChanged);
        _employeeCategoriesState.Subscribe(HandleEmployeeCategoryStateChanged);
    }

    protected override void OnDispose()
    {
        _employeesState.Unsubscribe(HandleEmployeeStateChanged);
        _employeeCategoriesState.Unsubscribe(HandleEmployeeCategoryStateChanged);
        base.OnDispose();
    }

    /// <summary>
    /// Ignores the event details and reloads the whole employee label dictionary.
    /// </summary>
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
        EmployeeCourseInfoDataView.EmployeesLabels = employees.ToValueLabels().ToDictionary();
    }

    private async Task LoadEmployeeCategoriesAsync()
    {
        var categories = await _employeeCategoriesState.GetEntitiesAsync();
        EmployeeCourseInfoDataView.EmployeeCategoriesLabels = categories.ToValueLabels().ToDictionary();
    }

    /// <summary>
    /// Runs the two RPC calls one after the other, course first and then its sessions, and returns
    /// both together as a tuple.
    /// </summary>
    public async Task<(EmployeeCourse2, IEnumerable<EmployeeCourseSession2>)> LoadEmployeeCourseWithSessionsAsync(long idEmployeeCourse)
    {
        var employeeCourse = await _employeeCourseRpc.GetEmployeeCourseAsync(idEmployeeCourse);
        var sessions = await _employeeCourseRpc.GetEmployeeCourseSessionsAsync(idEmployeeCourse);
        return (employeeCourse, sessions);
    }

    public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
    {
        SelectedItems = Enumerable.Empty<EmployeeCourseInfoDataView>();

        var getEmployeeCoursesArgs = new GetEmployeeCoursesInfoArgs
        {
            IdCompany = _commons.AppContext.IdCompany,
            IdEmployees = idEmployees,
            FromDate = SearchFormModel.FromDate ?? UtilDateTime.Today,
            ToDate = SearchFormModel.ToDate ?? UtilDateTime.Today,
            FilterByExpiryDate = SearchFormModel.FilterDateType == EmployeeCourseFilterDateType.ExpiryDate,
            SearchKeyword = SearchFormModel.SearchKeyword,
        };

        var results = await _employeeCourseRpc.GetEmployeeCoursesInfoAsync(getEmployeeCoursesArgs);

        // Get employees from state service for lookup
        var employees = await _employeesState.GetEntitiesAsync();
        // ToDictionary throws on a repeated Id, and the indexer below throws when a result's
        // IdEmployee is not among the state's employees, so every returned course must belong to
        // an employee the state knows.
        var employeesById = employees.ToDictionary(o => o.Id);

        DataItems = results.Select(o => new EmployeeCourseInfoDataView(o, employeesById[o.IdEmployee])).ToArray();

        // With no results DataItems has already become an empty array; the toast tells the user
        // why the grid is blank.
        if (!results.Any())
        {
            _commons.ApplicationStateFacade.ShowToast(AppStrings.Commons_NoDataToShow, ToastMessageType.Information);
        }
    }

    public Task<Gallerio.Zenrinia.DomainModel.Companies.Employee2> GetEmployeeAsync(long id)
    {
        return _employeesState.GetEntityAsync(id);
    }

    internal void ClearData()
    {
        DataItems = [];
    }
}
