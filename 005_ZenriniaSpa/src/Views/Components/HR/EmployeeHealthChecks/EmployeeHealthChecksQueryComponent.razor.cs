/*
 * Lists employee health checks in a grid and opens them for editing. The view model is initialized
 * first, and the grid is set up once, after the first render. A search takes employee ids from the
 * employees tree, runs the view model's search and loads its results into the grid. Opening a row
 * reads the selected id from the grid, loads the entity and its attributes, and shows the edit
 * dialog. When the dialog closes with Saved, the search runs again so the grid shows the saved
 * data.
 */
#nullable enable

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Metadata.HR;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels.HR;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckEdit;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks
{
    public sealed partial class EmployeeHealthChecksQueryComponent : ComponentBase, IDisposable
    {
        [Inject] private IAppCommonsService AppCommons { get; set; } = default!;
        [Inject] private EmployeeHealthChecksQueryComponentViewModel ViewModel { get; set; } = default!;
        [Inject] private EmployeeHealthChecksSharedStateService EmployeeHealthChecksState { get; set; } = default!;
        [Inject] private IEmployeeHealthCheckRpc EmployeeHealthCheckRpc { get; set; } = default!;

        /// <summary>
        /// References to child components. They stay null until assigned, so the grid is only set
        /// up after the first render.
        /// </summary>
        private JsGridBase<EmployeeHealthCheckInfoDataView>? JsGrid { get; set; }
        private EmployeesTree? EmployeesTree { get; set; }
        private EmployeeHealthCheckEditDialog? EmployeeHealthCheckEditDialog { get; set; }

        /// <summary>
        /// True only when the grid exists and exactly one row is selected. Zero or several selected
        /// rows give false.
        /// </summary>
        private bool CanEditSelectedRow
        {
            get
            {
                if (JsGrid == null) return false;
                return JsGrid.GetSelectedIds().Length == 1;
            }
        }

        /// <summary>
        /// Runs before OnInitializedAsync, so ViewModel.Init always happens before
        /// ViewModel.InitAsync.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
        }

        protected override async Task OnInitializedAsync()
        {
            // Runs async initialization through the application state facade under the Processing
            // operation type.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(State.RequestedOperationType.Processing, async () =>
            {
                await ViewModel.InitAsync();
            });
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Only the first render sets up the grid, so the columns and the column callback are
            // configured once.
            if (firstRender)
                await SetupGridAsync();
        }

        private void HandleOpenSelectedButtonClicked()
        {
            // With no selection, FirstOrDefault returns 0. The guard treats 0 as no selection and
            // does not open the editor.
            var idEmployeeHealthCheck = JsGrid.GetSelectedIds().FirstOrDefault();
            if (idEmployeeHealthCheck == default) return;
            OpenEmployeeHealthCheckEditor(idEmployeeHealthCheck);
        }

        private void HandleGridCommandButtonClicked(GridBaseCommandArgs args)
        {
            var commandType = args.CommandType;
        }

        private async Task HandleSearchButtonClicked()
        {
            await PerformSearchAndManageResultAsync();
        }

        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            // Sets column width by field name. For example, IdEmployee gets 200px, Date gets
            // 150px, and any field not listed falls to the 100px default.
            if (args.Field is null) return;
            var field = args.Field;
            var colDef = args.Column;
            switch (field.Name)
            {
                case nameof(EmployeeHealthCheckInfoDataView.IdEmployee):
                    colDef.Width = "200px";
                    break;
                case nameof(EmployeeHealthCheckInfoDataView.IdEmployeeCategory):
                case nameof(EmployeeHealthCheckInfoDataView.Date):
                case nameof(EmployeeHealthCheckInfoDataView.NextVisitDate):
                case nameof(EmployeeHealthCheckInfoDataView.HasLimitations):
                case nameof(EmployeeHealthCheckInfoDataView.HasAttachments):
                case nameof(EmployeeHealthCheckInfoDataView.HasPrescriptions):
                    colDef.Width = "150px";
                    break;
                default:
                    colDef.Width = "100px";
                    break;
            }
        }

        /// <summary>
        /// The work runs under the LoadingData operation type. If GetEntityAsync returns null, no
        /// attributes are fetched and no dialog is shown. The dialog callback reruns the search
        /// only when the result is Saved.
        /// </summary>
        private async void OpenEmployeeHealthCheckEditor(long idEmployeeHealthCheck)
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(State.RequestedOperationType.LoadingData, async () =>
            {
                var employeeHealthCheck = await EmployeeHealthChecksState.GetEntityAsync(idEmployeeHealthCheck, true);
                if (employeeHealthCheck == null) return;
                var attributes = await EmployeeHealthCheckRpc.GetEmployeeHealthCheckAttributesAsync(idEmployeeHealthCheck);
                EmployeeHealthCheckEditDialog?.Show(employeeHealthCheck, attributes, null, async (res, result) =>
                {
                    if (res == DialogClosedResult.Saved)
                        await PerformSearchAndManageResultAsync();
                });
            });
        }

        private async Task SetupGridAsync()
        {
            var gridDescriptor = new EmployeeHealthCheckInfoDataViewDescriptor();
            // Passes the descriptor and the width callback, so each field's column width is set as
            // the column is created.
            await JsGrid.SetupAsync(gridDescriptor, HandleGridBaseColumnFromFieldCreated);
        }

        private async Task PerformSearchAndManageResultAsync()
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(State.RequestedOperationType.Processing, async () =>
            {
                // The employee ids from the tree set the scope passed to the view model's search.
                var idEmployees = EmployeesTree.GetCheckedOrAllEmployeesIds();
                await ViewModel.PerformSearchAsync(idEmployees);
                // Replaces the grid's rows with the view model's items from the search that just
                // finished.
                JsGrid?.SetDataSource(ViewModel.DataItems);
            });
        }

        public void Dispose()
        {
            // Disposes the grid when the component is disposed. The null-conditional call skips it
            // if no grid was ever assigned.
            JsGrid?.Dispose();
        }
    }
}
