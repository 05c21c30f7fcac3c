/*
 * Hosts the employee-task grid. The injected view model loads data from shared state, and the JS
 * grid is set up and filled once, on the render after loading finishes. Toolbar commands open the
 * edit dialog or delete rows. Later data changes reach the grid through the view model's
 * DataChanged event, which the component subscribes to on initialization and unsubscribes from on
 * disposal.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeTasks
{
    public sealed partial class EmployeeTasksComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// The flag is set once loading completes and cleared on the next render, so grid setup and
        /// the first fill run a single time.
        /// </summary>
        private bool _loadDataInGrid;

        [Inject] private IAppCommonsService AppCommons { get; set; }
        [Inject] private EmployeeTasksComponentViewModel ViewModel { get; set; }
        private JsGridBase<EmployeeTaskDataView> JsGrid { get; set; }
        private EmployeeTaskEditDialog EditDialog { get; set; }

        #region Initialization and Disposal

        protected override void OnInitialized()
        {
            ViewModel.Init();
            // The handler is subscribed in the synchronous phase, before the async load starts, so
            // changes raised from then on are handled.
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }
        protected override async Task OnInitializedAsync()
        {
            await ViewModel.LoadDataFromStateAsync();
            _loadDataInGrid = true;
        }        
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Any render other than the first one after loading returns here at once.
            if (!_loadDataInGrid) return;

            _loadDataInGrid = false;
            await SetupGridAsync();
            // No array is built when the grid is absent, since it would have nowhere to go.
            EmployeeTaskDataView[] data = JsGrid is null ? null : ViewModel.Data.DataItems.ToArray();
            JsGrid?.SetDataSource(data);
        }
        public void Dispose()
        {
            // Unsubscribing stops the view model from invoking this component's handler after
            // disposal.
            ViewModel.DataChanged -= HandleViewModelDataChanged;
            JsGrid?.Dispose();
        }

        #endregion

        #region Task management

        private async Task SetupGridAsync()
        {
            ITableDescriptor descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
            await JsGrid.SetupAsync(descriptor, HandleGridBaseColumnFromFieldCreated);
        }

        #endregion

        #region Event handling and data management

        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            // Each command runs inside RunAndCatch of the application state facade. Copy and Edit
            // act on the one selected id, while Delete passes every selected id.
            AppCommons.ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Copy:
                        long idToCopy = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemAsCopy(idToCopy));
                        break;
                    case GridCommandType.Edit:
                        long idToEdit = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemForEdit(idToEdit));
                        break;
                    case GridCommandType.Add:
                        OpenEditingWindow(ViewModel.GetNewItemForEdit());
                        break;
                    case GridCommandType.Delete:
                        var idsToDelete = JsGrid.GetSelectedIds();
                        ViewModel.DeleteItems(idsToDelete);
                        break;
                }
            });
        }

        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null) return;

            FieldDescriptor field = args.Field;
            GridColumnDefinition column = args.Column;

            // Widths are chosen by field name: "id" gets 70px, "name" gets 200px and any other
            // field gets 100px. Columns without a field descriptor keep their width.
            column.Width = field.Name switch
            {
                "id" => "70px",
                "name" => "200px",
                _ => "100px",
            };
        }

        private Task HandleViewModelDataChanged()
        {
            // The current items are copied into an array for the grid. StateHasChanged then
            // re-renders the component, because a view-model event does not trigger a render by
            // itself.
            EmployeeTaskDataView[] data = ViewModel.Data.DataItems.ToArray();
            JsGrid?.SetDataSource(data);
            StateHasChanged();
            return Task.CompletedTask;
        }
        /// <summary>
        /// Nothing happens if the dialog reference is not set.
        /// </summary>
        private void OpenEditingWindow(EmployeeTask2 entity) => EditDialog?.Show(entity);
        #endregion
    }
}
