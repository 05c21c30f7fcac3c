using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.JobsAndExpenses.JobTotals;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Jobs;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.JobsAndExpenses;
using Zenrinia.Spa.Services.JobsAndExpenses.Data;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.ViewModels.JobsAndExpenses.JobTotalsComponent;

/// <summary>
/// View model for the job totals screen. It keeps the filter lists and the lookup labels in step
/// with the shared state services, and turns a search into rows grouped by job level.
/// </summary>
public class JobTotalsComponentViewModel : BaseViewModel
{
    /// <summary>
    /// Backing field for ShowClosedItems. It starts false, so closed customers and jobs are hidden
    /// until the user asks for them.
    /// </summary>
    private bool _showClosedItems;
    private readonly ILogger<JobTotalsComponentViewModel> _logger;

    private readonly EmployeesSharedStateService _employeesState;
    private readonly CustomersSharedStateService _customersState;
    private readonly JobAreasSharedStateService _jobAreasState;
    private readonly JobTypesSharedStateService _jobTypesState;
    private readonly JobsSharedStateService _jobsState;

    private readonly IAppCommonsService _commons;
    private readonly IJobTotalsService _jobTotalsService;

    private IEnumerable<LongValueLabel> _allJobs = Enumerable.Empty<LongValueLabel>();
    private IEnumerable<LongValueLabel> _allCustomers = Enumerable.Empty<LongValueLabel>();

    #region Data view
    /// <summary>
    /// All the data that must be displayed
    /// </summary>
    public JobTotalEntryDataView[] DataItems { get; set; } = Array.Empty<JobTotalEntryDataView>();

    /// <summary>
    /// Selected grid items (with mouse and Ctrl key)
    /// </summary>
    public IEnumerable<JobTotalEntryDataView> SelectedItems { get; set; } = Enumerable.Empty<JobTotalEntryDataView>();
    #endregion

    #region Search form controls
    /// <summary>
    /// Search model that groups the filter for the form
    /// </summary>
    public JobTotalsSearchModel SearchFormModel { get; set; } = new();

    /// <summary>
    /// All the timeFormats available
    /// </summary>
    public IEnumerable<TypedValueLabelItem<TimeFormat>> TimeFormats { get; init; }

    /// <summary>
    /// All the Approval States available
    /// </summary>
    public IEnumerable<ValueLabelItem> ApprovalStates { get; init; }

    /// <summary>
    /// Selected approval states in the components
    /// </summary>
    public List<JobApprovalState2> SelectedApprovalStates { get; set; } = new();

    /// <summary>
    /// All the jobs available
    /// </summary>
    public IEnumerable<LongValueLabel> AllJobs
    {
        get => _allJobs;

        set
        {
            // Every assignment refilters and notifies, even when the same list is assigned again.
            _allJobs = value;
            UpdateVisibleJobs();
        }
    }

    /// <summary>
    /// Jobs filtrated for the Combo in front-end, taking into account the <see cref="ShowClosedItems"/> value
    /// </summary>
    public IEnumerable<LongValueLabel> VisibleJobs { get; private set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// Selected Jobs in the components
    /// </summary>
    public List<long> SelectedIdJobs { get; set; } = new();

    /// <summary>
    /// All the customers available
    /// </summary>
    public IEnumerable<LongValueLabel> AllCustomers
    {
        get => _allCustomers;

        set
        {
            _allCustomers = value;
            UpdateVisibleCustomers();
        }
    }

    /// <summary>
    /// The customers taking into account the <see cref="ShowClosedItems"/> value
    /// </summary>
    public IEnumerable<LongValueLabel> VisibleCustomers { get; private set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// The idCustomers selected for the search.
    /// </summary>
    public List<long> SelectedIdCustomers { get; set; } = new();

    /// <summary>
    /// Selected IdCustomers Secondary in the components (filter)
    /// </summary>
    public List<long> SelectedIdSecondaryCustomers { get; set; } = new();
    #endregion

    #region Execution controls
    /// <summary>
    /// Indicates if the closed customers and jobs must be "shown" or not
    /// </summary>
    public bool ShowClosedItems
    {
        get => _showClosedItems;

        set
        {
            // The lists are refiltered and the view notified only on a real change, so assigning
            // the current value does nothing.
            if (_showClosedItems != value)
            {
                _showClosedItems = value;
                UpdateVisibleCustomers();
                UpdateVisibleJobs();
            }
        }
    }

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
    public JobTotalsComponentViewModel(ILogger<JobTotalsComponentViewModel> logger, IAppCommonsService commons,
        EmployeesSharedStateService employeesState, CustomersSharedStateService customersState, JobAreasSharedStateService jobAreasState,
        JobsSharedStateService jobsSharedState, JobTypesSharedStateService jobTypesState,
        IJobTotalsService jobTotalsService) : base()
    {
        _logger = logger;

        _commons = commons;
        _employeesState = employeesState;
        _customersState = customersState;
        _jobAreasState = jobAreasState;
        _jobsState = jobsSharedState;
        _jobTypesState = jobTypesState;

        _jobTotalsService = jobTotalsService;

        // Both label lists are built once per instance. ApprovalStates is stored as a list so it
        // is not rebuilt each time it is enumerated.
        TimeFormats = UtilAppLocalization.GetEnumTranslationLabels<TimeFormat>();
        ApprovalStates = UtilAppLocalization.GetEnumTranslationLabels<JobApprovalState2>().ToValueLabels().ToList();
    }

    protected override async Task OnInitAsync()
    {
        _logger.LogInformation("On init async.... loading data.");

        // The loads are awaited one after another, so every label dictionary is filled before the
        // first search can group rows.
        await LoadEmployeesAsync();
        await LoadCustomersAsync();
        await LoadJobAreasAsync();
        await LoadJobTypesAsync();
        await LoadJobsAsync();

        // Subscriptions start only after the first loads, so a change then reloads just the
        // affected lookup.
        _employeesState.Subscribe(HandleEmployeeStateChanged);
        _customersState.Subscribe(HandleCustomerStateChanged);
        _jobAreasState.Subscribe(HandleJobAreaStateChanged);
        _jobTypesState.Subscribe(HandleJobTypeStateChanged);
        _jobsState.Subscribe(HandleJobStateChanged);
    }

    protected override void OnDispose()
    {
        // Mirrors the subscriptions made in OnInitAsync, one handler per shared state service.
        _employeesState.Unsubscribe(HandleEmployeeStateChanged);
        _customersState.Unsubscribe(HandleCustomerStateChanged);
        _jobAreasState.Unsubscribe(HandleJobAreaStateChanged);
        _jobTypesState.Unsubscribe(HandleJobTypeStateChanged);
        _jobsState.Unsubscribe(HandleJobStateChanged);

        base.OnDispose();
    }

    private Task HandleEmployeeStateChanged(StateChangedEventArgs args) => LoadEmployeesAsync();
    private Task HandleCustomerStateChanged(StateChangedEventArgs args) => LoadCustomersAsync();
    private Task HandleJobAreaStateChanged(StateChangedEventArgs args) => LoadJobAreasAsync();
    private Task HandleJobTypeStateChanged(StateChangedEventArgs args) => LoadJobTypesAsync();
    private Task HandleJobStateChanged(StateChangedEventArgs args) => LoadJobsAsync();

    /// <summary>
    /// Updates the <see cref="VisibleJobs"/> in order to filter it with <see cref="ShowClosedItems"/> value
    /// </summary>
    private void UpdateVisibleJobs()
    {
        // When closed items are hidden, the filter is a deferred query. It runs each time
        // VisibleJobs is enumerated, and every tag must be a Job2.
        if (ShowClosedItems)
            VisibleJobs = AllJobs;
        else
            VisibleJobs = AllJobs.Where(o => !o.GetTag<Job2>().Closed);

        NotifyDataChangedAsync();
    }

    /// <summary>
    /// Updates the <see cref="VisibleCustomers"/> in order to filter it with <see cref="ShowClosedItems"/> value
    /// </summary>
    private void UpdateVisibleCustomers()
    {
        // Same rule as UpdateVisibleJobs, but every customer tag must be a Customer2.
        if (ShowClosedItems)
            VisibleCustomers = AllCustomers;
        else
            VisibleCustomers = AllCustomers.Where(o => !o.GetTag<Customer2>().Closed);

        NotifyDataChangedAsync();
    }

    /// <summary>
    /// Loads the jobs im all the components
    /// </summary>
    private async Task LoadJobsAsync()
    {
        _logger.LogInformation("Load jobs async");

        //Load the jobs from server and fill the components
        var entities = await _jobsState.GetEntitiesAsync();

        _logger.LogInformation("Loaded {JobsCount} jobs.", entities.Count);

        //The first "level" of jobs - highest levels
        AllJobs = entities
            .Where(o => !o.IdParent.HasValue).ToValueLabels().ToList();

        //Populate the dictionary in the grid
        JobTotalEntryDataView.JobsLabels = entities.ToValueLabels().ToDictionary();
    }

    /// <summary>
    /// Loads the employees and populates the grid
    /// </summary>
    private async Task LoadEmployeesAsync()
    {
        var entities = await _employeesState.GetEntitiesAsync();
        JobTotalEntryDataView.EmployeesLabels = entities.ToValueLabels(false).ToDictionary();
    }

    /// <summary>
    /// Loads the customers in all the components
    /// </summary>
    private async Task LoadCustomersAsync()
    {
        var entities = await _customersState.GetEntitiesAsync();
        AllCustomers = entities.ToValueLabels().ToList();

        JobTotalEntryDataView.CustomersLabels = entities.ToValueLabels().ToDictionary();
    }

    /// <summary>
    /// Fetch the job area from server and populates the grid
    /// </summary>
    private async Task LoadJobAreasAsync()
    {
        var entities = await _jobAreasState.GetEntitiesAsync();
        JobTotalEntryDataView.JobAreasLabels = entities.ToValueLabels().ToDictionary();
    }

    /// <summary>
    /// Fetch the job type from server and populates the grid
    /// </summary>
    async Task LoadJobTypesAsync()
    {
        var entities = await _jobTypesState.GetEntitiesAsync();
        JobTotalEntryDataView.JobTypesLabels = entities.ToValueLabels().ToDictionary();
    }

    /// <summary>
    /// Populates all the idJobLevel1 and level2 of the <see cref="DataItems"/>, in order to group correctly in the grid
    /// </summary>
    async Task PopulateDataItemsIdJobsAsync()
    {
        // Rows whose IdJob is not in the shared state keep their level ids unchanged.
        var jobs = (await _jobsState.GetEntitiesAsync()).ToDictionary(o => o.Id);

        foreach (var data in DataItems)
            if (jobs.TryGetValue(data.IdJob, out var job))
                if (job.IdParent > 0)
                {
                    data.IdJobLevel1 = job.IdParent.Value;
                    data.IdJobLevel2 = job.Id;
                }
                else
                    data.IdJobLevel1 = job.Id;
    }

    /// <summary>
    /// Performs the search when `Search` button is pressed
    /// </summary>
    /// <param name="idEmployees">The ids employees to be filtered</param>
    public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
    {
        //Clears the selected items and the items
        SelectedItems = Enumerable.Empty<JobTotalEntryDataView>();

        // If a date is missing it becomes today. With both missing, the search covers a single
        // day.
        var args = new GetJobEntriesInfoArgs()
        {
            IdCompany = _commons.AppContext.IdCompany,
            FromDate = SearchFormModel.FromDate ?? UtilDateTime.Today,
            ToDate = SearchFormModel.ToDate ?? UtilDateTime.Today,
            IdEmployees = idEmployees,
            WithGeneratedValue = null,

            IdJobFilter = SelectedIdJobs,
            IdCustomerFilter = SelectedIdCustomers.Select(o => (long?)o),
            IdCustomer2Filter = SelectedIdSecondaryCustomers,

            IncludeClosedJobs = ShowClosedItems,


            TimeFormat = SearchFormModel.TimeFormat,
        };

        var results = await _jobTotalsService.GetJobTotalsDataForGridAsync(args);

        // The rows must be assigned before PopulateDataItemsIdJobsAsync, which sets the level ids
        // on these same objects.
        DataItems = results.RowItems.ToArray();

        //Try to populate the jobs to be grouped correctly
        await PopulateDataItemsIdJobsAsync();

        // An empty result still replaces DataItems with an empty array. The toast tells the user
        // why the grid is blank.
        if (!results.RowItems.Any())
            _commons.ApplicationStateFacade.ShowToast(AppStrings.Commons_NoDataToShow, ToastMessageType.Information);
    }

    /// <summary>
    /// Gets the employee data from server, when asked by <see cref="LabeledField"/> component in order to fetch the corresponded labels
    /// </summary>
    /// <param name="id">ReferenceId of the entity</param>
    /// <returns>The complete <see cref="Employee2"/> that corresponds to this Id</returns>
    public Task<Employee2> GetEmployeeAsync(long id) => _employeesState.GetEntityAsync(id);

    /// <summary>
    /// Only the rows are cleared. Filters and selection are left as they are.
    /// </summary>
    internal void ClearData() => DataItems = Array.Empty<JobTotalEntryDataView>();
}
