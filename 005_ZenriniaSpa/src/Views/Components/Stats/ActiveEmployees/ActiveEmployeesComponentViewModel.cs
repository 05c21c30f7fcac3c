/*
 * Holds the data behind the active-employees view: a year-based search model, the rows shown in
 * the grid and the current selection. Initialisation loads employee category labels into a static
 * lookup on ActiveEmployeeDataView. Each search calls the stats RPC, joins every returned record
 * with the cached employee entity of the same id and rebuilds DataItems.
 */
using System.Collections.ObjectModel;

using Gallerio.Zenrinia.Data.Stats.ActiveEmployees;
using Gallerio.Zenrinia.DomainModel.Companies;

using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Stats;
using Zenrinia.Spa.Rpc.Stats;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Stats.ActiveEmployees;

public class ActiveEmployeesComponentViewModel : BaseViewModel
{
    private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;
    private readonly EmployeesSharedStateService _employeesState;

    private readonly IAppCommonsService _appCommons;

    private readonly IStatsRpc _statsRpc;

    #region Properties ...................................................................................................

    /// <summary>
    /// An ObservableCollection, so the Clear and Add calls in PerformSearchAsync raise
    /// collection-change notifications to any listener.
    /// </summary>
    public ObservableCollection<ActiveEmployeeDataView> DataItems { get; set; } = new();

    public IEnumerable<ActiveEmployeeDataView> SelectedItems { get; set; } = Enumerable.Empty<ActiveEmployeeDataView>();

    public ActiveEmployeesSearchModel SearchFormModel { get; set; } = new();

    #endregion Properties

    #region Constructor and stuff ........................................................................................

    public ActiveEmployeesComponentViewModel(
        EmployeeCategoriesSharedStateService employeeCategoriesState,
        EmployeesSharedStateService employeesState,
        IAppCommonsService appCommons,
        IStatsRpc statsRpc)
    {
        _appCommons = appCommons;
        _employeeCategoriesState = employeeCategoriesState;
        _employeesState = employeesState;
        _statsRpc = statsRpc;
    }

    /// <summary>
    /// Category labels are keyed by Value, with a null value mapped to 0. The dictionary goes into
    /// a static property, so every ActiveEmployeeDataView shares it, and ToDictionary throws if two
    /// entries share a key.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        var entities = await _employeeCategoriesState.GetEmployeeCategoriesItemsFullNameAsync();

        ActiveEmployeeDataView.EmployeeCategoriesLabels = entities.ToDictionary(
            static o => o.Value.GetValueOrDefault(),
            static o => o.Label);
    }

    #endregion Constructor and stuff

    /// <summary>
    /// Both remote calls finish before DataItems is cleared, so a failure in either one leaves the
    /// previous rows in place. Employees are indexed by Id for the join, and ToDictionary throws on
    /// a duplicate Id.
    /// </summary>
    public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
    {
        SelectedItems = Enumerable.Empty<ActiveEmployeeDataView>();

        // Performing search
        var args = new GetActiveEmployeesArgs
        {
            Year = SearchFormModel.Year,
            IdCompany = _appCommons.AppContext.IdCompany,
            IdEmployees = idEmployees,
        };

        var results = await _statsRpc.GetActiveEmployeesAsync(args);

        var employees = (await _employeesState.GetEntitiesAsync()).ToDictionary(static o => o.Id);

        // Process results
        DataItems.Clear();

        foreach (var result in results)
        {
            Employee2? record;

            // Se não tem mesmo registro de funcionário, cria um sem informação nenhuma
            if (!employees.TryGetValue(result.IdEmployee, out record))
            {
                record = new Employee2();
            }

            // Every RPC result yields exactly one row, in the order the RPC returned them,
            // including results whose employee was not found.
            DataItems.Add(new ActiveEmployeeDataView(record, result));
        }
    }

    /// <summary>
    /// Delegates a single-employee lookup by id to the shared employees state; the result may be
    /// null.
    /// </summary>
    public Task<Employee2?> GetEmployeeAsync(long id) => _employeesState.GetEntityAsync(id);
}

public class ActiveEmployeesSearchModel
{
    /// <summary>
    /// Starts on the current year taken from UtilDateTime.Today, so a new search model needs no
    /// year to be chosen before the first search.
    /// </summary>
    public int Year { get; set; } = UtilDateTime.Today.Year;
}
