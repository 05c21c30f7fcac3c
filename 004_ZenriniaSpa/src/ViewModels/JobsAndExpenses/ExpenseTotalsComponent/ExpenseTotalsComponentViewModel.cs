using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.JobsAndExpenses.ExpenseTotals;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Rpc.Jobs.ExpenseEntry;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.ViewModels.JobsAndExpenses.ExpenseTotalsComponent;

/// <summary>
/// View model for the expense totals screen. It keeps the customer and expense causal filter lists
/// and the row lookup labels up to date with the shared state services.
/// </summary>
public class ExpenseTotalsComponentViewModel : BaseViewModel
{
    private readonly EmployeesSharedStateService _employeesState;
    private readonly CustomersSharedStateService _customersState;
    private readonly ExpenseCausalsSharedStateService _expenseCausalsState;
    private readonly UsersSharedStateService _usersState;

    private readonly IAppCommonsService _commons;
    private readonly IExpenseEntryRpc _expenseEntryRpc;

    #region Data view
    /// <summary>
    /// All the data that must be displayed
    /// </summary>
    public ExpenseTotalEntryDataView[] DataItems { get; set; } = Array.Empty<ExpenseTotalEntryDataView>();

    /// <summary>
    /// Selected grid items (with mouse and Ctrl key)
    /// </summary>
    public IEnumerable<ExpenseTotalEntryDataView> SelectedItems { get; set; } = Enumerable.Empty<ExpenseTotalEntryDataView>();
    #endregion

    #region Search form controls
    /// <summary>
    /// Search model that groups the filter for the form
    /// </summary>
    public ExpenseTotalsSearchModel SearchFormModel { get; set; } = new();

    /// <summary>
    /// All the Approval States available
    /// </summary>
    public IEnumerable<ValueLabelItem> ApprovalStates { get; } = UtilAppLocalization.GetEnumTranslationLabels<ExpenseApprovalState2>().ToValueLabels().ToList();

    /// <summary>
    /// Selected approval states in the components (filter)
    /// </summary>
    public List<ExpenseApprovalState2> SelectedApprovalStates { get; set; } = new();

    /// <summary>
    /// The available customers for filter (static list)
    /// </summary>
    public IEnumerable<LongValueLabel> Customers { get; set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// Selected Customers in the components (filter)
    /// </summary>
    public List<long> SelectedIdCustomers { get; set; } = new();

    /// <summary>
    /// The available Expenses for filter (static list)
    /// </summary>
    public IEnumerable<LongValueLabel> ExpenseCausals { get; set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// Selected expense causals in the components (filter)
    /// </summary>
    public List<long> SelectedIdExpenseCausals { get; set; } = new();

    #endregion

    #region Execution controls
    /// <summary>
    /// The current IdEmployee
    /// <para>Can be null in cases where an Employee has no associated user</para>
    /// </summary>
    public long? ViewedByIdEmployee { get; set; }

    /// <summary>
    /// Is this employee an substitute responsible for its work center?
    /// </summary>
    public bool ViewedAsSubstituteResponsible { get; set; }
    #endregion

    public ExpenseTotalsComponentViewModel(IAppCommonsService commons, EmployeesSharedStateService employeesState, ExpenseCausalsSharedStateService expenseCausalsState, IExpenseEntryRpc expenseEntryRpc,
        CustomersSharedStateService customersState, UsersSharedStateService usersState) : base()
    {
        _commons = commons;
        _employeesState = employeesState;
        _customersState = customersState;
        _expenseCausalsState = expenseCausalsState;
        _expenseEntryRpc = expenseEntryRpc;
        _usersState = usersState;
    }

    protected override async Task OnInitAsync()
    {
        // Each lookup is awaited in turn, so the labels are set before any search fills the grid.
        await LoadEmployeesAsync();
        await LoadCustomersAsync();
        await LoadExpenseCausalsAsync();
        await LoadUsersAsync();

        // Subscriptions are added after the initial loads. Each one reloads only its own lookup
        // when its shared state changes.
        _employeesState.Subscribe(HandleEmployeeStateChanged);
        _customersState.Subscribe(HandleCustomerStateChanged);
        _expenseCausalsState.Subscribe(HandleExpenseCausalStateChanged);
        _usersState.Subscribe(HandleUserStateChanged);
    }

    protected override void OnDispose()
    {
        // Mirrors the subscriptions made in OnInitAsync.
        _employeesState.Unsubscribe(HandleEmployeeStateChanged);
        _customersState.Unsubscribe(HandleCustomerStateChanged);
        _expenseCausalsState.Unsubscribe(HandleExpenseCausalStateChanged);
        _usersState.Unsubscribe(HandleUserStateChanged);

        base.OnDispose();
    }

    private Task HandleEmployeeStateChanged(StateChangedEventArgs args) => LoadEmployeesAsync();
    private Task HandleCustomerStateChanged(StateChangedEventArgs args) => LoadCustomersAsync();
    private Task HandleExpenseCausalStateChanged(StateChangedEventArgs args) => LoadExpenseCausalsAsync();
    private Task HandleUserStateChanged(StateChangedEventArgs args) => LoadUsersAsync();

    private async Task LoadExpenseCausalsAsync()
    {
        // The same label sequence feeds both the filter list and the row label dictionary.
        var values = (await _expenseCausalsState.GetEntitiesAsync()).ToValueLabels();

        ExpenseCausals = values.ToList();
        ExpenseTotalEntryDataView.ExpenseCausalLabels = values.ToDictionary();
    }

    private async Task LoadEmployeesAsync()
    {
        var entities = await _employeesState.GetEntitiesAsync();
        ExpenseTotalEntryDataView.EmployeesLabels = entities.ToValueLabels(false).ToDictionary();
    }

    private async Task LoadCustomersAsync()
    {
        var entities = await _customersState.GetEntitiesAsync();
        // Unlike the job totals view, no closed-customer filter applies here. Every customer from
        // the state is offered.
        Customers = entities.ToValueLabels().ToList();

        // The label dictionary is set on the row type, so every ExpenseTotalEntryDataView shares
        // it.
        ExpenseTotalEntryDataView.CustomersLabels = entities.ToValueLabels().ToDictionary();
    }

    private async Task LoadUsersAsync()
    {
        var entities = await _usersState.GetEntitiesAsync();
        ExpenseTotalEntryDataView.UserLabels = entities.ToValueLabels().ToDictionary();
    }

    /// <summary>
    /// Performs the search when `Search` button is pressed
    /// </summary>
    /// <param name="idEmployees">The ids employees to be filtered</param>
    public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
    {
        //Clears the selected items and the items
        SelectedItems = Enumerable.Empty<ExpenseTotalEntryDataView>();

        // If a date is missing it becomes today, so leaving both empty searches the current day
        // only.
        var args = new GetExpenseEntriesInfoArgs()
        {
            IdCompany = _commons.AppContext.IdCompany,
            FromDate = SearchFormModel.FromDate ?? UtilDateTime.Today,
            ToDate = SearchFormModel.ToDate ?? UtilDateTime.Today,
            ApprovalStateFilter = SelectedApprovalStates,
            IdEmployees = idEmployees,
            IdExpenseCausalFilter = SelectedIdExpenseCausals,
            IdCustomerFilter = SelectedIdCustomers.Select(o => (long?)o),
        };

        var results = await _expenseEntryRpc.GetExpenseEntriesInfoAsync(args);

        //Populate the totals
        DataItems = results.Select(o => new ExpenseTotalEntryDataView(o)).ToArray();

        // An empty result leaves DataItems as an empty array and shows an information toast.
        if (!results.Any())
            _commons.ApplicationStateFacade.ShowToast(AppStrings.Commons_NoDataToShow, ToastMessageType.Information);
    }

    /// <summary>
    /// Gets the employee data from server, when asked by <see cref="LabeledField"/> component in order to fetch the corresponded labels
    /// </summary>
    /// <param name="id">ReferenceId of the entity</param>
    /// <returns>The complete <see cref="Employee2"/> that corresponds to this Id</returns>
    public Task<Employee2> GetEmployeeAsync(long id) => _employeesState.GetEntityAsync(id);

    /// <summary>
    /// Only the rows are cleared. Selection and filters keep their values.
    /// </summary>
    internal void ClearData() => DataItems = Array.Empty<ExpenseTotalEntryDataView>();
}
