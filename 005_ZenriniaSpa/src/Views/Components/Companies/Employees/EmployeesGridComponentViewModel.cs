/*
 * Builds the employee grid's view model, filtering the shared employee list and keeping the lookup
 * labels used to display employee fields. OnInitAsync fills one static label dictionary on
 * EmployeeDataView for each related shared state service, then subscribes a handler that rebuilds
 * that dictionary and triggers a re-render whenever that state changes. OnDispose removes those
 * subscriptions. Each time the grid loads data, OnLoadData narrows the entities in a fixed order:
 * dismissed employees, category subtree, the selected date filter, tags, and finally an optional
 * caller-supplied filter. The date-filter properties are bound by the grid header, and
 * CheckDateFilterCondition applies them as inclusive bounds.
 */
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Commons.Util.Application;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Companies.Employees
{
    public class EmployeesGridComponentViewModel : BaseSharedStateGridViewModel<EmployeeDataView, Employee2>
    {
        #region Private fields

        // State / serviços
        private readonly IAppCommonsService _appCommons;
        /// <summary>
        /// Each service below supplies one lookup list; this class reads it and subscribes to its
        /// changes but never writes to it.
        /// </summary>
        private readonly ContractTypesSharedStateService _contractTypesState;
        private readonly CostCentersSharedStateService _costCentersState;
        private readonly EmployeesSharedStateService _employeesState;
        private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;
        private readonly QualificationsSharedStateService _qualificationsState;
        private readonly TimeProfilesSharedStateService _timeProfilesState;
        private readonly JobsSharedStateService _jobsState;
        private readonly RecalculationProfilesSharedStateService _recalculationProfilesState;
        private readonly ReclassificationSchemasSharedStateService _reclassificationSchemasState;
        private readonly AccessProfilesSharedStateService _accessProfilesState;
        private readonly TmcAccessProfilesSharedStateService _tmcAccessProfilesState;
        private readonly EmployeeLevelsSharedStateService _employeeLevelsState;
        private readonly EmployeeCompetencesSharedStateService _employeeCompetencesState;
        private readonly EmployeeTasksSharedStateService _employeeTasksState;

        // Filtros de data
        private EmployeesDateFilter? _dateFilterSelected;
        /// <summary>
        /// Filter bounds read by CheckDateFilterCondition and passed to IsCurrentlyActiveInPeriod;
        /// in CheckDateFilterCondition a null or zero bound leaves that side of the range open.
        /// </summary>
        private DateTime? _dateFilterFrom;
        private DateTime? _dateFilterTo;

        #endregion

        #region Ctor

        /// <summary>
        /// The base class receives employeesState as the grid's own entity source, while the same
        /// instance is also kept here so that its label dictionary can be rebuilt.
        /// </summary>
        public EmployeesGridComponentViewModel(
            AccessProfilesSharedStateService accessProfilesState,
            IAppCommonsService appCommons,
            ContractTypesSharedStateService contractTypesState,
            CostCentersSharedStateService costCentersState,
            EmployeeCategoriesSharedStateService employeeCategoriesState,
            EmployeeCompetencesSharedStateService employeeCompetencesState,
            EmployeeLevelsSharedStateService employeeLevelsState,
            EmployeeTasksSharedStateService employeeTasksState,
            EmployeesSharedStateService employeesState,
            JobsSharedStateService jobsState,
            QualificationsSharedStateService qualificationsState,
            RecalculationProfilesSharedStateService recalculationProfilesState,
            ReclassificationSchemasSharedStateService reclassificationSchemas,
            TimeProfilesSharedStateService timeProfilesState,
            TmcAccessProfilesSharedStateService tmcAccessProfilesState)
            : base(appCommons, employeesState)
        {
            _appCommons = appCommons;
            _accessProfilesState = accessProfilesState;
            _contractTypesState = contractTypesState;
            _costCentersState = costCentersState;
            _employeeCategoriesState = employeeCategoriesState;
            _employeeCompetencesState = employeeCompetencesState;
            _employeeLevelsState = employeeLevelsState;
            _employeesState = employeesState;
            _employeeTasksState = employeeTasksState;
            _jobsState = jobsState;
            _qualificationsState = qualificationsState;
            _recalculationProfilesState = recalculationProfilesState;
            _reclassificationSchemasState = reclassificationSchemas;
            _timeProfilesState = timeProfilesState;
            _tmcAccessProfilesState = tmcAccessProfilesState;

            // Maps each selectable date filter to its display label; EmployeesDateFilter.None is
            // not listed, so it never appears as a choice.
            var dict = new Dictionary<EmployeesDateFilter, string>()
            {
                { EmployeesDateFilter.HiringDate,               DataStrings.Employees_HiringDate },
                { EmployeesDateFilter.DismissalDate,            DataStrings.Employees_DismissalDate },
                { EmployeesDateFilter.BirthDate,                DataStrings.Employees_BirthDate },
                { EmployeesDateFilter.CertificateDate,          DataStrings.Employees_CertificateDate },
                { EmployeesDateFilter.ProfessionalRegisterDate, DataStrings.Employees_ProfessionalRegisterDate },
                { EmployeesDateFilter.ResidencePermitExpiry,    DataStrings.Employees_ResidencePermitExpiry },
                { EmployeesDateFilter.ContractExpiry,           DataStrings.Employees_ContractExpiry },
                { EmployeesDateFilter.TrialPeriodExpiry,        DataStrings.Employees_TrialPeriodExpiry },
                { EmployeesDateFilter.ActiveEmployees,          AppStrings.Commons_ActiveEmployeesInPeriod},
                { EmployeesDateFilter.ExpensesClosingDate,      DataStrings.Employees_ExpensesLockingDate },
                { EmployeesDateFilter.JobsClosingDate,          DataStrings.Employees_JobsLockingDate  },

            };
            // Sorting by Label orders the choices by their resolved resource strings, so the order
            // follows the current UI language rather than the enum order.
            DateFilters = dict.Select(o => new TypedValueLabelItem<EmployeesDateFilter>(o.Key, o.Value)).OrderBy(o => o.Label).ToArray();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Assigned at the end of OnInitAsync, so it stays null until initialization has finished.
        /// </summary>
        public ToggleRouter ToggleRouter { get; set; }

        /// <summary>
        /// When false, OnLoadData keeps only employees with no dismissal date or a dismissal date
        /// of today or later.
        /// </summary>
        public bool ShowDismissedEmployees { get; set; }        

        /// <summary>
        /// Only a positive value filters; null or zero shows every category. A positive id keeps
        /// that category and all of its child categories.
        /// </summary>
        public long? ShowIdEmployeeCategoryOnly { get; set; }

        /// <summary>
        /// An empty sequence disables tag filtering; otherwise an employee stays only if it has at
        /// least one of these tags.
        /// </summary>
        public IEnumerable<string> TagsFilter { get; set; } = Enumerable.Empty<string>();

        #endregion

        #region Public filter properties (used from GridHeader component)

        public IEnumerable<TypedValueLabelItem<EmployeesDateFilter>> DateFilters { get; }

        public EmployeesDateFilter? DateFilterSelected
        {
            get => _dateFilterSelected;
            set
            {
                if (_dateFilterSelected != value)
                {
                    _dateFilterSelected = value;
                }
            }
        }

        /// <summary>
        /// Date filtering runs only when this is true and a filter is selected, so a choice can be
        /// kept selected while switched off.
        /// </summary>
        public bool DateFilterActive { get; set; }
        
        public DateTime? DateFilterFrom
        {
            get => _dateFilterFrom;
            set
            {
                if (_dateFilterFrom != value)
                {
                    _dateFilterFrom = value;            
                }
            }
        }

        public DateTime? DateFilterTo
        {
            get => _dateFilterTo;
            set
            {
                if (_dateFilterTo != value)
                {
                    _dateFilterTo = value;
                }
            }
        }


        // Custom filter OnLoad: used from derived components if needed
        public Action<OnLoadDataEventArgs<Employee2>>? CustomFilterOnLoad { get; set; }

        #endregion


        #region Override

        /// <summary>
        /// Each lookup is loaded before its handler is subscribed, so the first render already has
        /// labels, and later changes go through the same Load method.
        /// </summary>
        protected override async Task OnInitAsync()
        {
            await base.OnInitAsync();

            await LoadAccessProfilesAsync();
            _accessProfilesState.Subscribe(HandleAccessProfilesStateChanged);

            await LoadTmcAccessProfilesAsync();
            _tmcAccessProfilesState.Subscribe(HandleTmcAccessProfilesStateChanged);

            await LoadContractTypesAsync();
            _contractTypesState.Subscribe(HandleContractTypesStateChanged);

            await LoadCostCentersAsync();
            _costCentersState.Subscribe(HandleCostCentersStateChanged);

            await LoadEmployeeCategoriesAsync();
            _employeeCategoriesState.Subscribe(HandleEmployeeCategoriesStateChanged);

            await LoadEmployeeLevelsAsync();
            _employeeLevelsState.Subscribe(HandleEmployeeLevelsStateChanged);

            await LoadEmployeesAsync();
            _employeesState.Subscribe(HandleEmployeesStateChanged);

            await LoadEmployeeCompetencesAsync();
            _employeeCompetencesState.Subscribe(HandleEmployeeCompetencesStateChanged);

            await LoadEmployeeTasksAsync();
            _employeeTasksState.Subscribe(HandleEmployeeTasksStateChanged);
            
            await LoadQualificationsAsync();
            _qualificationsState.Subscribe(HandleQualificationsStateChanged);

            await LoadRecalculationProfilesAsync();
            _recalculationProfilesState.Subscribe(HandleRecalculationProfilesStateChanged);

            await LoadReclassificationSchemasAsync();
            _reclassificationSchemasState.Subscribe(HandleReclassificationSchemasStateChanged);

            await LoadTimeProfilesAsync();
            _timeProfilesState.Subscribe(HandleTimeProfilesStateChanged);

            await LoadJobsAsync();
            _jobsState.Subscribe(HandleJobsStateChanged);

            // The toggle router is fetched after all labels are loaded, and the final notify then
            // redraws with both in place.
            ToggleRouter = await _appCommons.AppContext.GetToggleRouterAsync();

            NotifyDataChangedAsync();
        }

        /// <summary>
        /// The copy keeps the other fields but drops its links to a user, to a linked employee in
        /// another company and to a substitute by setting those ids to 0.
        /// </summary>
        protected override void OnItemSelectedForCopy(OnItemSelectedForCopyArgs<Employee2> args)
        {
            args.Entity.IdUser = 0;
            args.Entity.IdLinkedOtherCompanyEmployee = 0;
            args.Entity.IdSubstituteWhenResponsible = 0;

            // Non-empty badges get a suffix so the copy does not carry the same badge value: "A12"
            // becomes "A12 (2)". Empty or null badges stay as they are.
            if (!string.IsNullOrEmpty(args.Entity.Badge1))
                args.Entity.Badge1 += " (2)";

            if (!string.IsNullOrEmpty(args.Entity.Badge2))
                args.Entity.Badge2 += " (2)";
        }

        /// <summary>
        /// Handlers are removed in the same set that OnInitAsync added, so none of them can run
        /// against a disposed view model.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            // Removes every handler added in OnInitAsync.
            _accessProfilesState.Unsubscribe(HandleAccessProfilesStateChanged);
            _tmcAccessProfilesState.Unsubscribe(HandleTmcAccessProfilesStateChanged);
            _contractTypesState.Unsubscribe(HandleContractTypesStateChanged);
            _costCentersState.Unsubscribe(HandleCostCentersStateChanged);
            _employeeCategoriesState.Unsubscribe(HandleEmployeeCategoriesStateChanged);
            _employeeLevelsState.Unsubscribe(HandleEmployeeLevelsStateChanged);
            _employeesState.Unsubscribe(HandleEmployeesStateChanged);
            _employeeCompetencesState.Unsubscribe(HandleEmployeeCompetencesStateChanged);
            _employeeTasksState.Unsubscribe(HandleEmployeeTasksStateChanged);
            _qualificationsState.Unsubscribe(HandleQualificationsStateChanged);
            _recalculationProfilesState.Unsubscribe(HandleRecalculationProfilesStateChanged);
            _reclassificationSchemasState.Unsubscribe(HandleReclassificationSchemasStateChanged);
            _timeProfilesState.Unsubscribe(HandleTimeProfilesStateChanged);
            _jobsState.Unsubscribe(HandleJobsStateChanged);
        }

        /// <summary>
        /// Each step replaces args.Entities with a materialized array, so later steps and
        /// CustomFilterOnLoad only see what earlier steps kept.
        /// </summary>
        protected override async void OnLoadData(OnLoadDataEventArgs<Employee2> args)
        {
            // Filtro para mostrar solo empleados activos
            if (!ShowDismissedEmployees)
            {
                // ZeroDateTime stands for "no dismissal date". For example, an employee dismissed
                // yesterday is removed, while one dismissed today or in the future stays.
                args.Entities = args.Entities.Where(o => o.DismissalDate == UtilDateTime.ZeroDateTime || o.DismissalDate >= UtilDateTime.Today).ToArray();
            }

            // Filtrar por grupo
            if (ShowIdEmployeeCategoryOnly != null && ShowIdEmployeeCategoryOnly > 0)
            {
                // The category tree is read from shared state at load time, so changes to the
                // hierarchy show up on the next load.
                var idCategories = EmployeeCategory2.GetIdsChildCategories(await _employeeCategoriesState.GetEntitiesAsync(), ShowIdEmployeeCategoryOnly.Value);
                // The selected id is added to the set so that employees in that category itself
                // are kept along with those in its child categories.
                idCategories.Add(ShowIdEmployeeCategoryOnly.Value);

                // With category 5 selected and children 7 and 9, only employees whose
                // IdEmployeeCategory is 5, 7 or 9 remain.
                args.Entities = args.Entities.Where(o => idCategories.Contains(o.IdEmployeeCategory)).ToArray();
            }

            // Filtrar por fechas
            if (DateFilterSelected.HasValue && DateFilterActive)
            {
                // DateFilterSelected.Value is read inside the lambda for each employee; this is
                // safe because the HasValue check comes first.
                args.Entities = args.Entities.Where(o => IsVisibleByDateFilter(o, DateFilterSelected.Value)).ToArray();
            }

            // Filtrar por etiqueta
            if (TagsFilter.Any())
            {
                // HasAnyEmployeeTag gets the whole TagsFilter sequence, so the tags are combined
                // with OR, not AND.
                args.Entities = args.Entities.Where(o => o.HasAnyEmployeeTag(TagsFilter)).ToArray();
            }

            // Llamar a la función de filtrado custom si existe
            CustomFilterOnLoad?.Invoke(args);
        }

        #endregion


        #region Filtering

        /// <summary>
        /// Returns true for None and for any enum value without a case, so an unhandled filter
        /// hides nothing.
        /// </summary>
        private bool IsVisibleByDateFilter(Employee2 employee, EmployeesDateFilter filter)
        {
            var isVisible = true;
            switch (filter)
            {
                case EmployeesDateFilter.BirthDate:
                    isVisible = CheckDateFilterCondition(employee.BirthDate);
                    break;
                case EmployeesDateFilter.CertificateDate:
                    isVisible = CheckDateFilterCondition(employee.CertificateDate);
                    break;
                case EmployeesDateFilter.DismissalDate:
                    isVisible = CheckDateFilterCondition(employee.DismissalDate);
                    break;
                case EmployeesDateFilter.HiringDate:
                    isVisible = CheckDateFilterCondition(employee.HiringDate);
                    break;
                case EmployeesDateFilter.ProfessionalRegisterDate:
                    isVisible = CheckDateFilterCondition(employee.ProfessionalRegisterDate);
                    break;
                case EmployeesDateFilter.ResidencePermitExpiry:
                    isVisible = CheckDateFilterCondition(employee.ResidencePermitExpiry);
                    break;
                case EmployeesDateFilter.ContractExpiry:
                    isVisible = CheckDateFilterCondition(employee.ContractExpiry);
                    break;
                case EmployeesDateFilter.TrialPeriodExpiry:
                    isVisible = CheckDateFilterCondition(employee.TrialPeriodExpiry);
                    break;
                // ActiveEmployees tests the employee's active period against From and To instead
                // of comparing one stored date, so CheckDateFilterCondition is not used here.
                case EmployeesDateFilter.ActiveEmployees:
                    isVisible = employee.IsCurrentlyActiveInPeriod(DateFilterFrom, DateFilterTo);
                    break;
                case EmployeesDateFilter.ExpensesClosingDate:
                    isVisible = CheckDateFilterCondition(employee.ExpensesLockingDate);
                    break;
                case EmployeesDateFilter.JobsClosingDate:
                    isVisible = CheckDateFilterCondition(employee.JobsLockingDate);
                    break;
                case EmployeesDateFilter.None:
                    break;
            }

            return isVisible;
        }

        /// <summary>
        /// Applies From and To as inclusive bounds. For example, with From set and To null or zero,
        /// a date equal to From passes and a date one day earlier fails.
        /// </summary>
        private bool CheckDateFilterCondition(DateTime? dateToCheck)
        {
            // A missing date is compared as ZeroDateTime, so an employee without that date passes
            // or fails depending on where ZeroDateTime falls relative to the bounds.
            var date = dateToCheck ?? UtilDateTime.ZeroDateTime;
            // A zero From is treated as unset, the same as null, so clearing a date picker to the
            // zero date removes the lower bound.
            if (DateFilterFrom.HasValue && !UtilDateTime.IsZeroDate(DateFilterFrom.Value) && date < DateFilterFrom)
                return false;
            // The upper bound works the same way: a date equal to To passes, and a date one tick
            // later fails.
            if (DateFilterTo.HasValue && !UtilDateTime.IsZeroDate(DateFilterTo.Value) && date > DateFilterTo)
                return false;
            return true;
        }
        #endregion

        #region Data load

        // Load access profiles
        private async Task LoadAccessProfilesAsync()
        {
            // Labels are stored in a static dictionary on EmployeeDataView, so every grid using
            // that type shares the latest rebuild.
            var accessProfiles = await _accessProfilesState.GetEntitiesAsync();
            // ToDictionary throws if two profiles share an Id.
            EmployeeDataView.AccessProfilesLabels = accessProfiles.ToDictionary(cc => cc.Id, cc => cc.Description);

            // Key 0 maps to the empty-list label so that rows with no profile show that text. This
            // needs no entity with Id 0, since Add throws on a duplicate key.
            EmployeeDataView.AccessProfilesLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        private async Task LoadTmcAccessProfilesAsync()
        {
            var accessProfiles = await _tmcAccessProfilesState.GetEntitiesAsync();
            // Unlike most loaders here, no entry for key 0 is added, so an id of 0 has no label in
            // this dictionary.
            EmployeeDataView.TmcAccessProfilesLabels = accessProfiles.ToDictionary(cc => cc.Id, cc => cc.Name);
        }

        // Load contract types
        private async Task LoadContractTypesAsync()
        {
            var contractTypes = await _contractTypesState.GetEntitiesAsync();
            // Contract types are shown by Name, and key 0 is added next for "none" in the same way
            // as access profiles.
            EmployeeDataView.ContractTypeLabels = contractTypes.ToDictionary(cc => cc.Id, cc => cc.Name);

            EmployeeDataView.ContractTypeLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        // Load cost centers
        private async Task LoadCostCentersAsync()
        {
            var costCenters = await _costCentersState.GetEntitiesAsync();
            // Cost centers are keyed by Id with Name as the label, plus the shared empty entry for
            // 0.
            EmployeeDataView.CostCenterLabels = costCenters.ToDictionary(cc => cc.Id, cc => cc.Name);

            EmployeeDataView.CostCenterLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        // Load employee categories
        private async Task LoadEmployeeCategoriesAsync()
        {
            var entities = await _employeeCategoriesState.GetEntitiesAsync();
            // Labels come from the service's full-name items rather than the raw entities; each
            // item's Value must be non-null, because .Value is read directly.
            var items = await _employeeCategoriesState.GetEmployeeCategoriesItemsFullNameAsync();
            EmployeeDataView.EmployeeCategoryLabels = items.ToDictionary(cc => cc.Value.Value, cc => cc.Label);

            EmployeeDataView.EmployeeCategoryLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        // Load employee levels
        private async Task LoadEmployeeLevelsAsync()
        {
            var items = await _employeeLevelsState.GetEntitiesAsync();
            // Employee levels use the same Id to Name mapping, plus the empty entry for 0.
            EmployeeDataView.EmployeeLevelLabels = items.ToDictionary(cc => cc.Id, cc => cc.Name);

            EmployeeDataView.EmployeeLevelLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        // Load employees
        private async Task LoadEmployeesAsync()
        {
            var items = await _employeesState.GetEntitiesAsync();
            // Employees are labelled by GetLastFirstName; key 0 is then added for rows that
            // reference no employee.
            EmployeeDataView.EmployeeLabels = items.ToDictionary(cc => cc.Id, cc => cc.GetLastFirstName());

            EmployeeDataView.EmployeeLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        // Load employee tasks
        private async Task LoadEmployeeTasksAsync()
        {
            var items = await _employeeTasksState.GetEntitiesAsync();
            // No empty entry is added for key 0, as with TMC access profiles and competences.
            EmployeeDataView.EmployeeTaskLabels = items.ToDictionary(cc => cc.Id, cc => cc.Name);
        }

        // Load qualifications
        private async Task LoadQualificationsAsync()
        {
            var items = await _qualificationsState.GetEntitiesAsync();
            // Qualifications are keyed by Id with Name as the label, plus the empty entry for 0.
            EmployeeDataView.QualificationLabels = items.ToDictionary(o => o.Id, o => o.Name);

            EmployeeDataView.QualificationLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        // Load time profiles
        private async Task LoadTimeProfilesAsync()
        {
            var items = await _timeProfilesState.GetEntitiesAsync();
            // Time profiles follow the same Id to Name pattern, plus the empty entry for 0.
            EmployeeDataView.TimeProfileLabels = items.ToDictionary(o => o.Id, o => o.Name);

            EmployeeDataView.TimeProfileLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        // Load recalculation profiles
        private async Task LoadRecalculationProfilesAsync()
        {
            var items = await _recalculationProfilesState.GetEntitiesAsync();
            // Recalculation profiles use Description as the label, not Name.
            EmployeeDataView.RecalculationProfilesLabels = items.ToDictionary(o => o.Id, o => o.Description);

            EmployeeDataView.RecalculationProfilesLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        // Load reclassifications schemas
        private async Task LoadReclassificationSchemasAsync()
        {
            var items = await _reclassificationSchemasState.GetEntitiesAsync();
            // Reclassification schemas are also labelled by Description, plus the empty entry for
            // 0.
            EmployeeDataView.ReclassificationSchemasLabels = items.ToDictionary(o => o.Id, o => o.Description);

            EmployeeDataView.ReclassificationSchemasLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        // Load jobs
        private async Task LoadJobsAsync()
        {
            var items = await _jobsState.GetEntitiesAsync();
            // Jobs use the same Id to Name mapping, plus the empty entry for 0.
            EmployeeDataView.JobsLabels = items.ToDictionary(o => o.Id, o => o.Name);

            EmployeeDataView.JobsLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        // Load employee competence
        private async Task LoadEmployeeCompetencesAsync()
        {
            var items = await _employeeCompetencesState.GetEntitiesAsync();
            // Competences get no entry for key 0, so rows whose id has no matching competence have
            // no label in this dictionary.
            EmployeeDataView.EmployeeCompetenceLabels = items.ToDictionary(o => o.Id, o => o.Name);
        }

        #endregion

        #region Data change events

        // AccessProfile changed handler
        private async Task HandleAccessProfilesStateChanged(StateChangedEventArgs a)
        {
            // The dictionary is rebuilt before NotifyDataChanged, so the re-render already reads
            // the new labels. The handlers below follow the same order.
            await LoadAccessProfilesAsync();
            NotifyDataChanged();
        }

        // TmcAccessProfile changed handler
        private async Task HandleTmcAccessProfilesStateChanged(StateChangedEventArgs a)
        {
            // Rebuilds the TMC profile names; since there is no key 0, the dictionary again holds
            // only real profiles.
            await LoadTmcAccessProfilesAsync();
            NotifyDataChanged();
        }

        // ContractType changed handler
        private async Task HandleContractTypesStateChanged(StateChangedEventArgs a)
        {
            // Reloads the contract type names, including the empty entry for 0, then redraws.
            await LoadContractTypesAsync();
            NotifyDataChanged();
        }

        // CostCenter changed handler
        private async Task HandleCostCentersStateChanged(StateChangedEventArgs a)
        {
            // Cost center changes replace the whole dictionary, not single entries.
            await LoadCostCentersAsync();
            NotifyDataChanged();
        }

        // EmployeeCategories changed handler
        private async Task HandleEmployeeCategoriesStateChanged(StateChangedEventArgs a)
        {
            // Only the labels are refreshed here; the category filter in OnLoadData reads the
            // hierarchy again on its next run.
            await LoadEmployeeCategoriesAsync();
            NotifyDataChanged();
        }

        // EmployeeLevels changed handler
        private async Task HandleEmployeeLevelsStateChanged(StateChangedEventArgs a)
        {
            // Rebuilds the level names, then redraws.
            await LoadEmployeeLevelsAsync();
            NotifyDataChanged();
        }

        // Employees changed handler
        private async Task HandleEmployeesStateChanged(StateChangedEventArgs a)
        {
            // This refreshes the employee name labels only; the grid rows come from the base
            // class, which uses the same employees state.
            await LoadEmployeesAsync();
            NotifyDataChanged();
        }

        // EmployeeCompetences changed handler
        private async Task HandleEmployeeCompetencesStateChanged(StateChangedEventArgs a)
        {
            // Rebuilds the competence names, then redraws.
            await LoadEmployeeCompetencesAsync();
            NotifyDataChanged();
        }

        // EmployeeTask changed handler
        private async Task HandleEmployeeTasksStateChanged(StateChangedEventArgs a)
        {
            // Rebuilds the task names, then redraws.
            await LoadEmployeeTasksAsync();
            NotifyDataChanged();
        }

        // Qualification changed handler
        private async Task HandleQualificationsStateChanged(StateChangedEventArgs a)
        {
            // Rebuilds the qualification names, then redraws.
            await LoadQualificationsAsync();
            NotifyDataChanged();
        }

        // RecalculationProfiles changed handler
        private async Task HandleRecalculationProfilesStateChanged(StateChangedEventArgs a)
        {
            // Rebuilds the recalculation profile descriptions, then redraws.
            await LoadRecalculationProfilesAsync();
            NotifyDataChanged();
        }

        // Reclassification schemas changed handler
        private async Task HandleReclassificationSchemasStateChanged(StateChangedEventArgs a)
        {
            // Rebuilds the schema descriptions, then redraws.
            await LoadReclassificationSchemasAsync();
            NotifyDataChanged();
        }

        // TimeProfile changed handler
        private async Task HandleTimeProfilesStateChanged(StateChangedEventArgs a)
        {
            // Rebuilds the time profile names, then redraws.
            await LoadTimeProfilesAsync();
            NotifyDataChanged();
        }

        // Job changed handler
        private async Task HandleJobsStateChanged(StateChangedEventArgs a)
        {
            // Rebuilds the job names, then redraws.
            await LoadJobsAsync();
            NotifyDataChanged();
        }
        
        #endregion

    }
}
