/*
 * Lists the companies groups in a JavaScript-backed grid and opens the edit dialog from the grid's
 * command buttons. OnInitialized starts the view model and subscribes to its DataChanged event.
 * OnInitializedAsync then loads the data through the application state facade and, if the load
 * succeeds, sets a flag so that the next render sets up the grid columns and fills the grid,
 * because the grid reference exists only after rendering. Later data changes replace the grid's
 * items and re-render the component. Dispose removes the subscription and disposes the grid.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Companies.CompaniesGroups
{
    public sealed partial class CompaniesGroupsComponent : IDisposable
    {
        #region Private fields

        /// <summary>
        /// Set once the first load succeeds, so the next render sets the grid up and fills it.
        /// </summary>
        private bool _loadDataInGrid;
        #endregion

        #region Injected properties

        [Inject] private IAppCommonsService AppCommons { get; set; }
        [Inject] private CompaniesGroupsComponentViewModel ViewModel { get; set; } = default!;
        #endregion

        #region Data properties

        private JsGridBase<CompaniesGroupDataView> JsGrid { get; set; } = default!; // Will alwas be referenced when rendered
        private CompaniesGroupEditDialog EditDialog { get; set; } = default!; // Will alwas be referenced when rendered
        #endregion

        #region Lyfecycle overrides

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_loadDataInGrid)
            {
                // The flag is cleared before the awaits, so a render that happens during setup
                // does not set up the grid a second time.
                _loadDataInGrid = false;
                await SetupGridAsync();

                // This is the first fill, after setup; later refreshes come through
                // HandleViewModelDataChanged.
                JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
            }
        }

        protected override void OnInitialized()
        {
            ViewModel.Init();
            // This subscription is removed in Dispose.
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            // The facade returns the caught exception instead of throwing it, so a failed load
            // leaves the flag unset and the grid is never set up or filled.
            var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync);
            if (exception == null)
            {
                _loadDataInGrid = true;
            }
        }

        #endregion

        #region Grid and user interchange handling

        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            AppCommons.ApplicationStateFacade.RunAndCatch(() =>
            {
                // Edit and Copy act on the single selected row, Delete acts on every selected row,
                // and any other command type does nothing.
                switch (args.CommandType)
                {
                    case GridCommandType.Add:
                        {
                            OpenEditingWindow(ViewModel.GetNewItemForEdit());
                            break;
                        }
                    case GridCommandType.Edit:
                        {
                            long id = JsGrid.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemForEdit(id));
                            break;
                        }
                    case GridCommandType.Copy:
                        {
                            long id = JsGrid.GetSingleSelectedId();
                            OpenEditingWindow(ViewModel.GetItemAsCopy(id));
                            break;
                        }
                    case GridCommandType.Delete:
                        {
                            long[] ids = JsGrid.GetSelectedIds();
                            ViewModel.DeleteItems(ids);
                            break;
                        }
                }
            });
        }

        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field == null)
            {
                return;
            }

            FieldDescriptor field = args.Field;
            GridColumnDefinition column = args.Column;

            switch (UtilFormat.ToLowerFirst(field.Name))
            {
                // Field names are matched with their first letter lowered; any other field keeps its default width.
                case "id":
                    {
                        column.Width = "70px";
                        break;
                    }
                case "name":
                    {
                        column.Width = "200px";
                        break;
                    }
            }
        }

        /// <summary>
        /// Passes the grid a new array snapshot of the items and then re-renders; if the grid has
        /// not been rendered yet, only the re-render happens.
        /// </summary>
        private Task HandleViewModelDataChanged()
        {
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());

            StateHasChanged();

            return Task.CompletedTask;
        }

        private async Task SetupGridAsync()
        {
            // Column definitions come from the static descriptor catalogue for the view model's
            // entity type. HandleGridBaseColumnFromFieldCreated adjusts the width of each column
            // as it is created.
            ITableDescriptor tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

            await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
        }

        private void OpenEditingWindow(CompaniesGroup2 entity)
        {
            // No closed callback is passed, so this component is not told directly when the dialog
            // closes.
            EditDialog?.Show(entity);
        }

        #endregion

        public void Dispose()
        {
            ViewModel.DataChanged -= HandleViewModelDataChanged;
            JsGrid?.Dispose();
        }
    }
}
