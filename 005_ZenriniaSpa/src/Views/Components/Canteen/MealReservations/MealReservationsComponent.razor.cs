/*
 * Code-behind for a Blazor page that lists meal reservations in a JS grid, driven by an injected
 * view model that holds the rows. During initialization the view model is set up and its
 * DataChanged event is wired to push rows into the grid. The grid is configured and filled on the
 * first render, because the component references only exist after rendering. A search takes the
 * current company id and the employees checked in the tree. Add and edit open a dialog whose Saved
 * result re-runs that search, and grid commands either edit the one selected row or delete every
 * selected id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Gallerio.Zenrinia.Dto.Canteen;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Canteen;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Canteen.MealReservations.MealReservationDialog;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.DomainModel.Canteen;

namespace Zenrinia.Spa.Views.Components.Canteen.MealReservations
{
    public sealed partial class MealReservationsComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// Supplies the app context (current company id) and the application state facade that
        /// wraps operations and shows toasts.
        /// </summary>
        [Inject]
        private IAppCommonsService AppCommons { get; set; } = null!;

        [Inject]
        private MealReservationsComponentViewModel ViewModel { get; set; } = null!;

        private JsGridBase<MealReservationItemInfoDataView>? JsGrid { set; get; } = null!;
        private EmployeesTree? EmployeesTree { get; set; } = null!;
        private MealReservationEditDialog? EditDialog { set; get; } = null!;

        /// <summary>
        /// True until the first render pass has set up the grid.
        /// </summary>
        private bool _loadDataInGrid = true;

        protected override void OnInitialized()
        {
            ViewModel.Init();
            // Any later change to the view model's rows is pushed into the grid through this
            // handler.
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {

            // Runs the view model's async init through the facade under the Processing operation
            // type.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, ViewModel.InitAsync);
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_loadDataInGrid)
            {
                // Cleared before the awaits, so a render that happens while setup is still running
                // does not start setup again.
                _loadDataInGrid = false;
                await SetupGridAsync();
                // Loads rows that may already be in the view model, since DataChanged could have
                // fired before the grid existed.
                await HandleViewModelDataChanged();
            }
        }

        private void HandleAddEmployeesReservation()
        {
            // Null when the tree is not available; the check below treats null like an empty
            // selection.
            long[] idEmployees = EmployeesTree?.GetCheckedEmployeesIds()!;

            if (idEmployees is null || !idEmployees.Any())
            {
                // With no employee checked, only an info toast is shown and no dialog opens.
                AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_Employees_SelectAtLeastOneEmployee);
                return;
            }

            // Passing the checked ids creates the reservation for those employees. Any dialog
            // result other than Saved leaves the grid as it is.
            EditDialog?.Show(idEmployees, CreateNewMealReservation(), (res, entity) =>
            {
                if (res == DialogClosedResult.Saved)
                    PerformSearchAndManageResultAsync();
            });
        }

        private void HandleAddHostReservation()
        {

            // A null employee list opens the dialog for a host reservation instead of an employee
            // one.
            EditDialog?.Show(null, CreateNewMealReservation(), (res, entity) =>
            {
                if (res == DialogClosedResult.Saved)
                    PerformSearchAndManageResultAsync();
            });
        }

        /// <summary>
        /// Sends a snapshot array of the rows to the grid and re-renders. It returns a completed
        /// task so it fits the DataChanged handler shape.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());
            StateHasChanged();
            return Task.CompletedTask;
        }

        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            AppCommons.ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Edit:
                        // The grid row id identifies a data view row; its IdMealReservation is the
                        // reservation that gets loaded. Single requires exactly one matching row.
                        long idForEdit = JsGrid.GetSingleSelectedId();
                        MealReservationItemInfoDataView dataViewForEdit = ViewModel.DataItems.Where(o => o.Id == idForEdit).Single();
                        OpenEditingWindowForEdit(dataViewForEdit.IdMealReservation);
                        break;
                    case GridCommandType.Delete:
                        // Every selected grid id goes to the view model in one call.
                        long[] idsToDelete = JsGrid.GetSelectedIds();
                        ViewModel.DeleteSelectedItems(idsToDelete);
                        break;
                }
            });
        }

        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null)
            {
                return;
            }

            FieldDescriptor field = args.Field;
            GridColumnDefinition column = args.Column;

            // Employee and guest name columns get 200px; every other field gets 100px.
            column.Width = field.Name switch
            {
                nameof(MealReservationItemInfo.IdEmployee) or nameof(MealReservationItemInfo.GuestName) => "200px",
                _ => "100px",
            };
        }

        /// <summary>
        /// A new reservation defaults to the current company and today's date.
        /// </summary>
        private MealReservation2 CreateNewMealReservation()
        {
            return new MealReservation2()
            {
                IdCompany = AppCommons.AppContext.IdCompany,
                ReservationDate = UtilDateTime.Today
            };
        }

        private async void OpenEditingWindowForEdit(long idMealReservation)
        {
            // If the lookup returns null, no dialog opens.
            MealReservation2? mealReservation = await ViewModel.GetMealReservationAsync(idMealReservation);

            if (mealReservation is null)
            {
                return;
            }

            EditDialog?.Show(null, mealReservation, (res, entity) =>
            {
                if (res == DialogClosedResult.Saved)
                    PerformSearchAndManageResultAsync();
            });
        }

        private async Task SetupGridAsync()
        {
            MealReservationItemInfosTableDescriptor tableDescriptor = new();
            // The descriptor defines the columns, and the callback sets each column's width as it
            // is created.
            await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
        }

        private async Task HandleSearchButtonClicked()
        {
            await PerformSearchAndManageResultAsync();
        }

        private async Task PerformSearchAndManageResultAsync()
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                long idCompany = AppCommons.AppContext.IdCompany;
                // The checked employees are read when the search runs, so the search reflects the
                // tree's current state.
                long[] idEmployees = EmployeesTree.GetCheckedEmployeesIds();
                await ViewModel.PerformSearchAsync(idCompany, idEmployees);
                // The grid is refreshed directly here as well as through DataChanged.
                JsGrid?.SetDataSource(ViewModel.DataItems.ToArray());
            });
        }

        public void Dispose()
        {
            // Releases the view model and detaches the handler added in OnInitialized.
            ViewModel.Dispose();
            ViewModel.DataChanged -= HandleViewModelDataChanged;
        }
    }
}
