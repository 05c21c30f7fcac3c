/*
 * Shows a grid of overtime-not-authorized rows produced by the injected view model. On
 * initialization it calls the view model's Init, subscribes to DataChanged, then awaits InitAsync
 * inside the application state facade's LoadingData wrapper. After the first render it configures
 * the grid columns from the metadata catalogue and pushes the current DataItems. A search click
 * takes employee ids from EmployeesTree, runs the view model search and reloads the grid, and any
 * DataChanged raised by the view model also reloads the grid and triggers a rerender.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.Util;
using System.Linq;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Stats;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;

namespace Zenrinia.Spa.Views.Components.Stats.OvertimeNotAuthorized
{
    public partial class OvertimeNotAuthorizedComponent : ComponentBase
    {
        #region Injections
        [Inject]
        private IAppCommonsService AppCommons { get; set; }
        [Inject]
        private OvertimeNotAuthorizedComponentViewModel ViewModel { get; set; }
        [Inject]
        private IdProviderService IdProvider { get; set; }

        #endregion

        #region Component references

        private JsGridBase<OvertimeNotAuthorizedDataView> JsGrid { get; set; }
        private EmployeesTree EmployeesTree { get; set; }

        #endregion

        #region Initialization

        /// <summary>
        /// Init runs before the handler is attached, so a DataChanged raised during Init itself
        /// would not reach this component.
        /// </summary>
        protected override void OnInitialized()
        {
            this.ViewModel.Init();
            this.ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await this.ViewModel.InitAsync();
            });
        }

        #endregion

        #region Render Cycle control

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await SetupGridAsync();
                // The null-conditional skips loading if no grid reference exists; ToArray hands
                // the grid an array copy rather than the live collection.
                this.JsGrid?.SetDataSource(this.ViewModel.DataItems.ToArray(), false);
            }
        }

        #endregion

        #region Actions

        private async Task HandleSearchButtonClicked()
        {
            await PerformSearchAndManageResultAsync();
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Called once for each column by JsGrid.SetupAsync, which receives this handler in
        /// SetupGridAsync. Columns without a field descriptor keep their width; EmployeeName gets
        /// 200px, IdEmployeeCategory 150px, and every other field 100px.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field == null)
            {
                return;
            }

            FieldDescriptor field = args.Field;
            GridColumnDefinition column = args.Column;

            switch (field.Name)
            {
                case nameof(OvertimeNotAuthorizedDataView.EmployeeName):
                    column.Width = "200px";
                    break;

                case nameof(OvertimeNotAuthorizedDataView.IdEmployeeCategory):
                    column.Width = "150px";
                    break;

                default:
                    column.Width = "100px";
                    break;
            }
        }

        /// <summary>
        /// The work is synchronous, so a completed task is returned.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            this.JsGrid?.SetDataSource(this.ViewModel.DataItems.ToArray());
            this.StateHasChanged();
            return Task.CompletedTask;
        }

        #endregion

        #region Private Methods

        private async Task SetupGridAsync()
        {
            ITableDescriptor tableDescriptor = Gallerio.Zenrinia.Metadata.TableDescriptorsStaticCatalogue.GetTableDescriptor(typeof(OvertimeNotAuthorizedDataView));
            await this.JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
        }

        /// <summary>
        /// Ids are read outside the LoadingData wrapper; EmployeesTree is dereferenced without a
        /// null check, so it must already be rendered.
        /// </summary>
        private async Task PerformSearchAndManageResultAsync()
        {
            var idEmployees = this.EmployeesTree.GetCheckedOrAllEmployeesIds();
            await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await this.ViewModel.PerformSearchAsync(idEmployees);
                this.JsGrid?.SetDataSource(this.ViewModel.DataItems.ToArray(), false);
                this.StateHasChanged();
            });
        }

        #endregion
    }
}
