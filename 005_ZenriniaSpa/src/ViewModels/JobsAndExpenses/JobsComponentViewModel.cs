/*
 * Builds the job grid from the shared job state, showing only top-level jobs. It also keeps four
 * static value-to-label lookups on JobDataView: customers, employees, job types and job areas.
 * OnInitAsync runs the base initialization, then for each of the four states builds its lookup and
 * subscribes a handler that rebuilds only that lookup when the state changes. OnCustomFilterData
 * keeps jobs with no parent at level 0 and, unless ShowClosedJobs is set, removes closed ones.
 */
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;

namespace Zenrinia.Spa.ViewModels.JobsAndExpenses
{
    /// <summary>
    /// View model for the <see cref="Views.Components.JobsAndExpenses.JobsComponents"/> component
    /// </summary>
    public class JobsComponentViewModel : BaseSharedStateGridViewModel<JobDataView, Job2>
    {
        #region Fields

        /// <summary>
        /// These four states are used only to build the label lookups and to receive their change
        /// notifications.
        /// </summary>
        private readonly CustomersSharedStateService _customersState;
        private readonly EmployeesSharedStateService _employeesState;
        private readonly JobTypesSharedStateService _jobTypesState;
        private readonly JobAreasSharedStateService _jobAreasState;

        #endregion // Fields

        #region Constructor

        /// <inheritdoc />
        public JobsComponentViewModel(
            IAppCommonsService appCommonsService,
            JobsSharedStateService jobsState,
            CustomersSharedStateService customersState,
            EmployeesSharedStateService employeesState,
            JobTypesSharedStateService jobTypesState,
            JobAreasSharedStateService jobAreasState)
            : base(appCommonsService, jobsState)
        {
            _customersState = customersState;
            _employeesState = employeesState;
            _jobTypesState = jobTypesState;
            _jobAreasState = jobAreasState;
        }

        #endregion // Constructor

        #region Properties
        /// <summary>
        /// Gets or sets whether show the closed jobs or not
        /// </summary>
        public bool ShowClosedJobs { get; set; }
        #endregion // Properties

        #region Overrides of BaseSharedStateGridViewModel<Job>

        /// <inheritdoc/>
        protected override void OnCustomFilterData(OnCustomFilterDataEventArgs<Job2> args)
        {
            // NOTE #1: We only need the parent jobs
            // NOTE #2: To simplify, we assume that the parent job is level 0
            args.Entities = args.Entities.Where(o => !o.IdParent.HasValue && o.Level == 0).ToArray();

            // This runs after the parent filter. For example, three parent jobs (one closed) plus
            // two child jobs become three after the first filter and two after this one.
            if (!ShowClosedJobs)
            {
                // NOTE: We hide the closed jobs
                args.Entities = args.Entities.Where(o => !o.Closed).ToArray();
            }
        }

        /// <inheritdoc/>
        protected override async Task OnInitAsync()
        {
            // Each load is awaited in turn, so the four lookups are built one after another, and
            // every subscription is made only after its first build.
            await base.OnInitAsync();

            // Building the lookup before subscribing means it is filled even if the customer state
            // never changes.
            await LoadCustomersDataAsync();
            _customersState.Subscribe(HandleCustomersStateChanged);

            await LoadEmployeesDataAsync();
            _employeesState.Subscribe(HandleEmployeesStateChanged);

            await LoadJobAreasDataAsync();
            _jobAreasState.Subscribe(HandleJobAreasStateChanged);

            await LoadJobTypesDataAsync();
            _jobTypesState.Subscribe(HandleJobTypesStateChanged);
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Each handler ignores its args and rebuilds just the lookup for the state that changed.
        /// </summary>
        private Task HandleCustomersStateChanged(StateChangedEventArgs a) => LoadCustomersDataAsync();
        private Task HandleEmployeesStateChanged(StateChangedEventArgs a) => LoadEmployeesDataAsync();
        private Task HandleJobTypesStateChanged(StateChangedEventArgs a) => LoadJobTypesDataAsync();
        private Task HandleJobAreasStateChanged(StateChangedEventArgs a) => LoadJobAreasDataAsync();

        #endregion // Event handlers

        #region Methods

        private async Task LoadCustomersDataAsync()
        {
            var labels = (await _customersState.GetEntitiesAsync()).ToValueLabels();
            // Assigning a new dictionary replaces the previous lookup. ToDictionary throws if two
            // customer labels share the same value.
            JobDataView.CustomersLabels = labels.ToDictionary(o => o.Value.Value, o => o.Label);
        }

        private async Task LoadEmployeesDataAsync()
        {
            var labels = (await _employeesState.GetEntitiesAsync()).ToValueLabels();
            // The employee lookup follows the same rule: it is replaced whole, and a duplicate
            // value makes ToDictionary throw.
            JobDataView.EmployeesLabels = labels.ToDictionary(o => o.Value.Value, o => o.Label);
        }

        private async Task LoadJobTypesDataAsync()
        {
            var labels = (await _jobTypesState.GetEntitiesAsync()).ToValueLabels();
            // The job type lookup is rebuilt from the latest entities on every job types change.
            JobDataView.JobTypesLabels = labels.ToDictionary(o => o.Value.Value, o => o.Label);
        }

        private async Task LoadJobAreasDataAsync()
        {
            var labels = (await _jobAreasState.GetEntitiesAsync()).ToValueLabels();
            // The job area lookup is rebuilt from the latest entities on every job areas change.
            JobDataView.JobAreasLabels = labels.ToDictionary(o => o.Value.Value, o => o.Label);
        }

        #endregion // Methods
    }
}
