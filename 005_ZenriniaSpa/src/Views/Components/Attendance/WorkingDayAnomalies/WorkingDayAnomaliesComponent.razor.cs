/*
 * Backs a tab page that searches working day anomalies for the checked employees and shows them in
 * a JS grid. From there the user can print a report or jump to the timesheet of one anomaly. The
 * view model is initialized in two steps: first the synchronous Init, then InitAsync wrapped by
 * the application state facade. Grid columns are set up only after the first render, because
 * Blazor component references are filled in by rendering. A search reads employee ids from
 * EmployeesTree and lets the view model query the server and fill DataItems. That same array is
 * then handed to the grid, and the timesheet handler later resolves grid ids back into it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;

using Zenrinia.Commons.Collections;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Metadata.Attendance;
using Zenrinia.Spa.Model.Application.ComponentsMessageArgs;
using Zenrinia.Spa.Model.Application.ComponentsMessageArgs.Attendance;
using Zenrinia.Spa.Model.Application.ComponentsMessageArgs.Commons;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Application.ComponentsMessaging;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Layout.TabPages;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;

using Telerik.Blazor;

namespace Zenrinia.Spa.Views.Components.Attendance.WorkingDayAnomalies {
    /// <summary>
    /// User interface component for working day anomalies report and resolution.
    /// </summary>
    sealed public partial class WorkingDayAnomaliesComponent : ComponentBase, ITabPageComponent, IDisposable {

        #region ==================================================================== INJECTED PROPERTIES

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private WorkingDayAnomaliesComponentViewModel ViewModel { get; set; }

        [Inject]
        private IComponentsMessengerService ComponentsMessanger { get; set; }

        #endregion

        #region ==================================================================== GRID REFERENCES

        /// <summary>
        /// Data grid reference.
        /// </summary>
        private JsGridBase<WorkingDayAnomalyDataView> JsGrid { get; set; }

        #endregion

        #region ==================================================================== OTHER REFERENCES

        private EmployeesTree EmployeesTree { get; set; }

        /// <summary>
        /// Read with a null-conditional call in the print handler, so printing does nothing while
        /// this reference is unset.
        /// </summary>
        private WorkingDayAnomaliesReportDialog WorkingDayAnomaliesReportDialog { get; set; }

        #endregion

        #region ==================================================================== COMPONENT LIFECYCLE STUFF

        /// <summary>
        /// Page initialization: view model not asynchronous basic initialization.
        /// </summary>
        protected override void OnInitialized() {
            // Runs before OnInitializedAsync, so anything Init prepares is in place before the
            // asynchronous load starts.
            ViewModel.Init();
        }

        /// <summary>
        /// Page initialization: view model asynchronous initialization (typically remote loading).
        /// </summary>
        protected async override Task OnInitializedAsync() {
            // The load runs as a LoadingData operation through RunWaitAndCatchAsync rather than
            // being awaited directly.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);
        }

        /// <summary>
        /// After component rendering stuff.
        /// </summary>
        protected async override Task OnAfterRenderAsync(bool firstRender) {
            // Runs only on the first render, so the grid columns are configured once and not
            // rebuilt on later re-renders.
            if (firstRender) {
                await SetupGridAsync();
            }
        }

        #endregion

        #region ==================================================================== EVENT CAUGHT

        /// <summary>
        /// Sends two messages in a set order: first a deferred load request addressed to
        /// TimesheetPageComponent with the anomaly's employee and date, then an activation of the
        /// tab keyed "timesheet".
        /// </summary>
        private void HandleShowInTimesheetButtonClicked() {

            // Single throws unless exactly one grid row is selected. For example, zero or two
            // selected ids raise an InvalidOperationException.
            long idAnomaly = JsGrid.GetSelectedIds().Single();
            // Grid ids are matched against the last search result. A missing or duplicated id
            // makes Single throw.
            WorkingDayAnomalyDataView anomaly = ViewModel.DataItems.Where(o => o.Id == idAnomaly).Single();

            TimesheetComponentLoadDataArgs args = new TimesheetComponentLoadDataArgs(anomaly.IdEmployee, anomaly.Date);

            // Load timesheet
            ComponentsMessanger.PostDeferredMessage<TimesheetPageComponent>(
                new ComponentMessage(
                    ComponentMessageType.ComponentLoadData,
                    args
            ));

            // Activate timesheet (will trigger some rendering and so on...)
            ComponentsMessanger.PostMessage(
                new ComponentMessage(
                    ComponentMessageType.ActivateComponent,
                    new ActivateComponentArgs("timesheet")
            ));
        }

        private void HandleGridCommandButtonClicked(GridBaseCommandArgs args) {

            switch (args.CommandType) {
            }
        }

        private async Task HandleSearchButtonClicked() {
            await PerformSearchAndManageResultAsync();
        }

        /// <summary>
        /// Uses the form's current dates and level, not the rows already loaded. Null dates are
        /// passed on as they are, unlike the search, which replaces them with today.
        /// </summary>
        private void HandlePrintButtonClicked() {
            WorkingDayAnomalySearchModel model = ViewModel.SearchFormModel;
            WorkingDayAnomaliesReportDialog?.Show(model.FromDate, model.ToDate, model.AnomalyLevelToSearch);
        }

        #endregion

        #region ==================================================================== JS GRIDS STUFF

        private async Task SetupGridAsync() {

            // The descriptor supplies the columns. HandleGridBaseColumnFromFieldCreated is called
            // back as each column is built from a field.
            ITableDescriptor workingDayAnomalies = new WorkingDayAnomalyDataViewDescriptor();
            await JsGrid.SetupAsync(workingDayAnomalies, HandleGridBaseColumnFromFieldCreated);
        }

        /// <summary>
        /// Gives fixed widths to known fields and leaves every other column at its default width.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args) {

            // Columns that are not backed by a field have no name to match, so they are left
            // untouched.
            if (args.Field == null) {
                return;
            }

            FieldDescriptor field = args.Field;
            GridColumnDefinition column = args.Column;

            // The nameof labels tie each case to the data view's property names, so renaming a
            // property keeps the match compiling.
            switch (field.Name) {

                case nameof(WorkingDayAnomalyDataView.AnomalyLevel): {
                        column.Width = "100px";
                        break;
                    }

                case nameof(WorkingDayAnomalyDataView.AnomalyType): {
                        column.Width = "300px";
                        break;
                    }

                case nameof(WorkingDayAnomalyDataView.Date): {
                        column.Width = "140px";
                        break;
                    }

                case nameof(WorkingDayAnomalyDataView.Id): {
                        column.Width = "100px";
                        break;
                    }

                case nameof(WorkingDayAnomalyDataView.IdEmployee): {
                        column.Width = "200px";
                        break;
                    }
            }
        }

        #endregion

        #region ==================================================================== SEARCH RELATED STUFF

        /// <summary>
        /// Get details of all anomalies managing application state and exceptions.
        /// </summary>
        private async Task PerformSearchAndManageResultAsync() {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                async () => {

                    // Get checked or all employees since no selection are all
                    long[] idEmployees = EmployeesTree.GetCheckedOrAllEmployeesIds();

                    // The view model clears the selection, queries the server and replaces
                    // DataItems before the grid is refreshed below.
                    await ViewModel.PerformSearchAsync(idEmployees);
                    // Null-conditional because a search can finish before the grid reference
                    // exists. SetupGridAsync loads no rows, so in that case only DataItems holds
                    // the result.
                    JsGrid?.SetDataSource(ViewModel.DataItems);
                },
                null
            );
        }

        #endregion

        #region ==================================================================== TABPAGE LIFECYCLE STUFF

        /// <summary>
        /// Enacts tasks on parent activation as tab page component.
        /// </summary>
        public void ParentTabPageUpdated() {
            // Starts a fresh search with the current form values and checked employees each time
            // the parent tab page reports an update.
            PerformSearchAndManageResultAsync();
        }

        #endregion

        #region ==================================================================== DISPOSING

        /// <summary>
        /// Disposing unmanaged resources and general cleanings.
        /// </summary>
        public void Dispose() {
            // Null-conditional for the case where the component is disposed before the grid
            // reference was ever set.
            JsGrid?.Dispose();
        }

        #endregion
    }
}
