/*
 * View model for the anomalies page. It holds the search form, the rows shown in the grid and a
 * selection list, and runs the remote search. Asynchronous init fills the static employee label
 * dictionary on WorkingDayAnomalyDataView from the shared employees state. It then subscribes so
 * the labels are rebuilt whenever that state changes, and OnDispose removes the subscription.
 * PerformSearchAsync turns the form choices into arguments for the current company's RPC call and
 * maps the returned records into data views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Attendance.WorkingDayAnomaly;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;

using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Attendance.WorkingDayAnomalies {
    class WorkingDayAnomaliesComponentViewModel : BaseViewModel {

        #region ==================================================================== PRIVATE FIEDLS

        private readonly EmployeesSharedStateService _employeesState;
        private readonly IWorkingDayAnomalyRpc _workingDayAnomalyRpc;
        private readonly IAppCommonsService _commons;

        #endregion

        #region ==================================================================== PUBLIC PROPERTIES

        // Datagrid data

        public WorkingDayAnomalyDataView[] DataItems { get; set; } = Array.Empty<WorkingDayAnomalyDataView>();

        /// <summary>
        /// Reset to empty at the start of every search.
        /// </summary>
        public IEnumerable<WorkingDayAnomalyDataView> SelectedItems { get; set; } = Array.Empty<WorkingDayAnomalyDataView>();

        // For search form

        public WorkingDayAnomalySearchModel SearchFormModel { get; set; } = new();

        #endregion

        #region ==================================================================== CONSTRUCTOR

        public WorkingDayAnomaliesComponentViewModel(IAppCommonsService commons, EmployeesSharedStateService employeesState, IWorkingDayAnomalyRpc workingDayAnomalyRpc) {

            _commons = commons;
            _employeesState = employeesState;
            _workingDayAnomalyRpc = workingDayAnomalyRpc;
        }

        #endregion

        #region ==================================================================== DATA LOADING STUFF

        protected async override Task OnInitAsync() {

            // Labels are loaded before subscribing, so a first label set exists before any change
            // notification triggers a reload.
            await LoadEmployeesAsync();

            _employeesState.Subscribe(HandleEmployeesStateChanged);
        }

        protected override void OnDispose() {
            base.OnDispose();
            // Passes the same method group that was subscribed, so the handler being removed is
            // the one registered in OnInitAsync.
            _employeesState.Unsubscribe(HandleEmployeesStateChanged);
        }

        #endregion

        #region ==================================================================== STATE MANAGEMENT

        /// <summary>
        /// Returns the load task instead of awaiting it, so whoever raises the change can await the
        /// label rebuild.
        /// </summary>
        private Task HandleEmployeesStateChanged(StateChangedEventArgs args) {
            return LoadEmployeesAsync();
        }

        #endregion

        #region ==================================================================== DATA LOADING STUFF

        private async Task LoadEmployeesAsync() {
            // Writes a static property shared by every WorkingDayAnomalyDataView instance. Each
            // load replaces the whole dictionary with one built from the current employees.
            WorkingDayAnomalyDataView.EmployeesLabels = (await _employeesState.GetEntitiesAsync()).ToValueLabels().ToDictionary();
        }

        #endregion

        #region ==================================================================== SEARCH RELATED STUFF

        public async Task PerformSearchAsync(IEnumerable<long> idEmployees) {

            SelectedItems = Array.Empty<WorkingDayAnomalyDataView>();

            // Only the AllWarnings choice filters by level, and it also includes minor
            // deviations. Any other choice sends null levels.
            WorkingDayAnomalyLevel2[] levels = null;
            // For example, AllWarnings sends the two levels NonBlocking and Informational, while
            // every other choice leaves levels null.
            if (SearchFormModel.AnomalyLevelToSearch == WorkingDayAnomaliesLevelSearch.AllWarnings) {
                levels = new WorkingDayAnomalyLevel2[] { WorkingDayAnomalyLevel2.NonBlocking, WorkingDayAnomalyLevel2.Informational };
            }

            // Missing dates fall back to today. With both dates empty, the query covers only today
            // for the company in the application context.
            IEnumerable<WorkingDayAnomalyData> items = await _workingDayAnomalyRpc.SearchWorkingDayAnomaliesAsync(
                _commons.AppContext.IdCompany,
                idEmployees,
                SearchFormModel.FromDate ?? UtilDateTime.Today,
                SearchFormModel.ToDate ?? UtilDateTime.Today,
                levels);

            // Replaces the previous rows with a new array, one data view per returned record.
            DataItems = items.Select(item => new WorkingDayAnomalyDataView(item)).ToArray();

            // An empty result leaves DataItems as an empty array and shows an informational toast
            // instead.
            if (!items.Any()) {
                _commons.ApplicationStateFacade.ShowToast(Resources.AppStrings.Commons_NoDataToShow, ToastMessageType.Information);
            }
        }

        /// <summary>
        /// Delegates a single-employee lookup to the shared employees state.
        /// </summary>
        public Task<Employee2> GetEmployeeAsync(long id) {
            return _employeesState.GetEntityAsync(id);
        }

        #endregion
    }
}
