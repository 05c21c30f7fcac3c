/*
 * Shows the totalizer values assigned to employees and lets the user pick a date and time format,
 * then compute, close or delete totalizers. Start-up loads employee categories, employees,
 * employee levels and totalizer definitions from their shared states in that order, subscribing to
 * each one after its first load, and finally fetches the values. Each load refreshes a by-id cache
 * or the static label dictionaries on TotalizerResultDataView. LoadGridRows joins the fetched
 * values with those caches, so the caches must be filled before values are loaded. Subscriptions
 * are removed on dispose.
 */
using Zenrinia.Commons.Extensions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.Data;
using Zenrinia.Spa.Rpc.Attendance.Totalizers;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.ViewModels.Attendance.EmployeesTotalizersComponent {

    public class EmployeesTotalizersComponentViewModel : BaseViewModel {

        // Services
        private readonly IAppCommonsService _commons;

        // Shared states
        private readonly EmployeesSharedStateService _employeesState;
        /// <summary>
        /// Shared states whose change events trigger a reload of the matching cache or labels.
        /// </summary>
        private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;
        private readonly TotalizerDefinitionsSharedStateService _totalizerDefinitionsState;
        private readonly EmployeeLevelsSharedStateService _employeeLevelsState;

        // Caches
        private Dictionary<long, Employee2> _employeesById = new Dictionary<long, Employee2>();
        /// <summary>
        /// Caches are rebuilt from scratch on every load and are read by LoadGridRows to resolve
        /// ids.
        /// </summary>
        private Dictionary<long, EmployeeCategory2> _employeeCategoriesById = new Dictionary<long, EmployeeCategory2>();
        private Dictionary<long, TotalizerDefinition2> _totalizerDefinitionsById = new Dictionary<long, TotalizerDefinition2>();
        
        #region Data

        private readonly ITotalizersRpc _totalizerRpc;
        /// <summary>
        /// Replaced in OnInit. The public Data property hands out this same instance to the view.
        /// </summary>
        private EmployeesTotalizersComponentData _data = new EmployeesTotalizersComponentData();
        #endregion
        #region Constructor

        public EmployeesTotalizersComponentViewModel(
            IAppCommonsService commons,
            EmployeesSharedStateService subordinateEmployeesState,
            EmployeeCategoriesSharedStateService employeeCategoriesState,
            EmployeeLevelsSharedStateService employeeLevelsState,
            TotalizerDefinitionsSharedStateService totalizerDefinitionsState,
            ITotalizersRpc totalizerRpc
        ) {
            _commons = commons;
            _employeesState = subordinateEmployeesState;
            _employeeCategoriesState = employeeCategoriesState;
            _employeeLevelsState = employeeLevelsState;
            _totalizerDefinitionsState = totalizerDefinitionsState;
            _totalizerRpc = totalizerRpc;
        }
        #endregion

        /// <summary>
        /// Data to bind to the View. The View does not subscribe to this object changes. The ViewModel will notify the changes to the View.
        /// </summary>
        public IEmployeesTotalizersComponentData Data { get { return _data; } }

        /// <summary>
        /// Sets up the time format options from the translated TimeFormat values, with
        /// TimeFormat.Time2Decimal passed as the extra argument.
        /// </summary>
        protected override void OnInit() {
            _data = new EmployeesTotalizersComponentData {
                TimeFormats = UtilAppLocalization.GetEnumTranslations<TimeFormat>().AsTypedValueLabelItems(new[] { TimeFormat.Time2Decimal }),
            };
        }

        protected override async Task OnInitAsync() {
            await InitAndLoadDataAsync();
        }

        /// <summary>
        /// Unsubscribes the same method groups that InitAndLoadDataAsync subscribed, so no handler
        /// keeps reloading after the view is gone.
        /// </summary>
        protected override void OnDispose() {
            base.OnDispose();

            _employeeCategoriesState.Unsubscribe(HandleEmployeeCategoriesStateChanged);
            _employeesState.Unsubscribe(HandleEmployeesStateChanged);
            _employeeLevelsState.Unsubscribe(HandleEmployeeLevelsStateChanged);
            _totalizerDefinitionsState.Unsubscribe(HandleTotalizerDefinitionsStateChanged);
        }

        #region Load data
        /// <summary>
        /// Caches and labels must exist before LoadTotalizerValuesAsync builds the rows. Passing
        /// false skips the change notification at start-up.
        /// </summary>
        private async Task InitAndLoadDataAsync() {

            // Load employee categories and listen for changes.
            await LoadEmployeeCategoriesAsync();
            _employeeCategoriesState.Subscribe(HandleEmployeeCategoriesStateChanged);

            // Load employees.
            await LoadEmployeesAsync();
            _employeesState.Subscribe(HandleEmployeesStateChanged);

            // Load employees levels.
            await LoadEmployeeLevelsAsync();
            _employeeLevelsState.Subscribe(HandleEmployeeLevelsStateChanged);

            // Load totalizer definitions.
            await LoadTotalizerDefinitionsAsync();
            _totalizerDefinitionsState.Subscribe(HandleTotalizerDefinitionsStateChanged);

            // Load totalizer values at current date
            await LoadTotalizerValuesAsync(false);
        }

        /// <summary>
        /// Each handler reloads only its own cache or labels. Rows already in the grid are not
        /// rebuilt until the values are loaded again.
        /// </summary>
        private Task HandleEmployeesStateChanged(StateChangedEventArgs args) {
            return LoadEmployeesAsync();
        }

        private Task HandleEmployeeLevelsStateChanged(StateChangedEventArgs args) {
            return LoadEmployeeLevelsAsync();
        }

        private Task HandleEmployeeCategoriesStateChanged(StateChangedEventArgs args) {
            return LoadEmployeeCategoriesAsync();
        }

        private Task HandleTotalizerDefinitionsStateChanged(StateChangedEventArgs args) {
            return LoadTotalizerDefinitionsAsync();
        }

        private async Task LoadEmployeesAsync() {

            // Get and update the employee cache
            var employees = await _employeesState.GetEntitiesAsync();
            // ToDictionary throws if two employees share an Id.
            _employeesById = employees.ToDictionary(o => o.Id);

            // Update the data views labels
            TotalizerResultDataView.EmployeesLabels = employees.ToValueLabels().ToDictionary();
        }

        private async Task LoadEmployeeLevelsAsync() {

            // Get and update the employee level options.
            var employeeLevels = await _employeeLevelsState.GetEntitiesAsync();
            // Labels are keyed by level Id, and key 0 gets the empty-list label. Add throws if a
            // level already has Id 0.
            TotalizerResultDataView.EmployeeLevelLabels = employeeLevels.ToDictionary(cc => cc.Id, cc => cc.Name);
            TotalizerResultDataView.EmployeeLevelLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        private async Task LoadEmployeeCategoriesAsync() {

            // Get and update the employee category cache.
            var employeeCategories = await _employeeCategoriesState.GetEntitiesAsync();
            // The category cache is replaced as a whole, so categories removed from the shared
            // state disappear from lookups.
            _employeeCategoriesById = employeeCategories.ToDictionary(o => o.Id);

            // Update the data views labels
            TotalizerResultDataView.EmployeeCategoriesLabels = employeeCategories.ToValueLabels().ToDictionary();
        }

        private async Task LoadTotalizerDefinitionsAsync() {

            // Get and update the totalizer definition cache.
            var definitions = await _totalizerDefinitionsState.GetEntitiesAsync();
            // Definition descriptions double as labels. The full definitions are kept so the
            // definition filter can be built later.
            _totalizerDefinitionsById = definitions.ToDictionary(o => o.Id);

            // Update the data views labels
            TotalizerResultDataView.TotalizerDefinitionsLabels = definitions.ToDictionary(o => o.Id, o => o.Description);
        }

        // Called after rpc call data has arrived to the Spa, performs data transformations to data transfer objects specified by the UI.
        private void LoadGridRows(GetTotalizersValuesResult result) {

            var rows = new List<TotalizerResultDataView>();
            foreach (var assignedTotalizer in result.AssignedTotalizers) {
                // The TryGetValue results are not checked, so a missing definition leaves tdf at
                // its default value.
                _employeesById.TryGetValue(assignedTotalizer.IdEmployee, out var employee);
                _employeeCategoriesById.TryGetValue(employee.IdEmployeeCategory, out var cat);
                _totalizerDefinitionsById.TryGetValue(assignedTotalizer.IdTotalizerDefinition, out var tdf);
                // Each row combines the assigned totalizer, its definition, the future value keyed
                // by the assigned totalizer Id, the selected time format and the employee.
                var row = new TotalizerResultDataView(assignedTotalizer, tdf, result.FutureValues[assignedTotalizer.Id], Data.SelectedTimeFormat, employee);
                rows.Add(row);
            }
            // Offers only the definitions used by at least one row, sorted by description. For
            // example, definitions A, B and C with rows only for B and A give [A, B].
            _data.TotalizerDefinitions = _totalizerDefinitionsById.Values.Where(tot => rows.Any(r => r.IdTotalizerDefinition == tot.Id)).OrderBy(o => o.Description).ToArray();
            // Clears and re-adds rows one by one, so the view stays bound to the same DataItems
            // instance.
            _data.DataItems.Clear();
            foreach (var row in rows) {
                _data.DataItems.Add(row);
            }
        }
        #endregion
        #region Delete totalizers

        /// <summary>
        /// Deletes on the server first, then removes the matching local rows. ToArray takes a
        /// snapshot because removing items while enumerating the collection would throw.
        /// </summary>
        public async Task DeleteTotalizersAsync(IEnumerable<long> idAssignedTotalizers) {
            await _totalizerRpc.DeleteTotalizersAsync(_commons.AppContext.IdCompany, idAssignedTotalizers);
            foreach (var row in _data.DataItems.Where(o => idAssignedTotalizers.Contains(o.Id)).ToArray()) {
                _data.DataItems.Remove(row);
            }
            NotifyDataChanged();
        }
        #endregion
        #region Compute totalizers
        /// <summary>
        /// The date is passed only for a forced recalculation before today. For example, with
        /// forceRecalculate true and ShowAtDate yesterday, the computation uses yesterday. When
        /// ShowAtDate is today, in the future or null, or forceRecalculate is false, the
        /// computation uses the current date.
        /// </summary>
        public async Task ComputeTotalizersAsync(IEnumerable<long> idAssignedTotalizers, bool forceRecalculate) {
            // Compute at current date, unless a forced recalculation is requested for a past date.
            DateTime? computeAtDate = null;
            
            if (forceRecalculate) {
                if (Data.ShowAtDate != null) {
                    if (Data.ShowAtDate.Value < UtilDateTime.Today) {
                        computeAtDate = Data.ShowAtDate.Value;
                    }
                }
            }
            // Does not reload anything, so the caller must call LoadTotalizerValuesAsync to see
            // the new values.
            await _totalizerRpc.ComputeTotalizersAsync(_commons.AppContext.IdCompany, idAssignedTotalizers, forceRecalculate, computeAtDate);
        }
        #endregion
        #region Load totalizers

        /// <summary>
        /// Fetches the values for the company, the companies group and ShowAtDate, then rebuilds
        /// the rows. The view is notified only when notifyChanges is true.
        /// </summary>
        public async Task LoadTotalizerValuesAsync(bool notifyChanges) {
            LoadGridRows(await _totalizerRpc.GetTotalizersValuesAsync(_commons.AppContext.IdCompany, _commons.AppContext.IdCompaniesGroup, _data.ShowAtDate));
            if (notifyChanges) {
                await NotifyDataChangedAsync();
            }
        }

        /// <summary>
        /// Only empties the grid and sends no change notification.
        /// </summary>
        public void ClearTotalizerValues() {
            if (_data.DataItems.Any()) {
                _data.DataItems.Clear();
            }
        }

        /// <summary>
        /// A null date becomes today. Clearing the grid keeps values for the previous date from
        /// showing until the next load.
        /// </summary>
        public void SetDateToShowResultsFor(DateTime? date) {
            date ??= UtilDateTime.Today;
            _data.ShowAtDate = date;
            ClearTotalizerValues();
        }

        /// <summary>
        /// The format is applied when rows are built, so existing rows are cleared rather than
        /// reformatted.
        /// </summary>
        public void SetTimeFormat(TimeFormat format) {
            _data.SelectedTimeFormat = format;
            ClearTotalizerValues();
        }

        /// <summary>
        /// Closes the totalizers on the server only. Local rows stay unchanged until the values are
        /// loaded again.
        /// </summary>
        public async Task CloseTotalizersAsync(IEnumerable<long> idAssignedTotalizers, DateTime closingDate) {
            await _totalizerRpc.CloseAssignedTotalizersAsync(_commons.AppContext.IdCompany, idAssignedTotalizers, closingDate);
        }
        #endregion
    }
}
