/*
 * Shows cost centres in a JavaScript grid. On initialisation it initialises the injected view
 * model, subscribes to DataChanged and loads data inside the facade's wait-and-catch wrapper. A
 * successful load sets a flag, and the next after-render pass sets up the grid from the entity's
 * table descriptor and fills it with the current items. Later DataChanged events push the items
 * again and re-render. Grid commands open the shared edit dialog for add, edit or copy, or delete
 * the selected items through the view model, and Dispose unsubscribes and disposes the grid.
 */
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.Metadata;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.State;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Companies.CostCenters
{
    public sealed class CostCentersComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// Set only after a load without exception and consumed by the next OnAfterRenderAsync,
        /// because the grid reference exists only after rendering.
        /// </summary>
        private bool _loadDataInGrid;

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private CostCentersComponentViewModel ViewModel { get; set; }

        private JsGridBase<CostCenterDataView> JsGrid { get; set; }

        private CostCenterEditDialog EditDialog { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_loadDataInGrid)
            {
                // Cleared before awaiting, so a render that completes during setup cannot start a
                // second setup.
                _loadDataInGrid = false;
                await SetupGridAsync();

                JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
            }
        }

        protected override void OnInitialized()
        {
            ViewModel.Init();
            // Subscribed in OnInitialized, which runs before OnInitializedAsync starts the load;
            // Dispose removes the handler.
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            // A failed load leaves the flag unset, so this instance never sets up or fills the
            // grid.
            var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync);
            if (exception == null)
            {
                _loadDataInGrid = true;
            }
        }

        private Task HandleViewModelDataChanged()
        {
            // JsGrid may still be null before its reference is captured; StateHasChanged then
            // re-renders the page for the new data.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
            StateHasChanged();

            return Task.CompletedTask;
        }

        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            AppCommons.ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Add:
                        OpenEditingWindow(ViewModel.GetNewItemForEdit());
                        break;

                    case GridCommandType.Edit:
                        // Edit and Copy use the single selected row's id. Delete takes every
                        // selected id and leaves removal to the view model, so no dialog opens.
                        var itemId = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemForEdit(itemId));
                        break;

                    case GridCommandType.Copy:
                        var copiedItemId = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemAsCopy(copiedItemId));
                        break;

                    case GridCommandType.Delete:
                        var ids = JsGrid.GetSelectedIds();
                        ViewModel.DeleteItems(ids);
                        break;
                }
            });
        }

        private static void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            // Field names are matched after ToLowerFirst, so a field named Code matches "code";
            // other fields keep their widths unchanged.
            switch (UtilFormat.ToLowerFirst(args.Field?.Name))
            {
                case "id":
                    args.Column.Width = "70px";
                    break;

                case "code":
                    args.Column.Width = "100px";
                    break;

                case "name":
                    args.Column.Width = "200px";
                    break;
            }
        }

        private void OpenEditingWindow(Gallerio.Zenrinia.DomainModel.Companies.CostCenter2 entity)
        {
            // No close callback is passed, so this component does nothing when the dialog closes;
            // any grid refresh has to come through DataChanged.
            EditDialog.Show(entity);
        }

        private async Task SetupGridAsync()
        {
            // Columns come from the static table descriptor for the view model's entity type, with
            // widths adjusted by HandleGridBaseColumnFromFieldCreated.
            var descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
            await JsGrid.SetupAsync(descriptor, HandleGridBaseColumnFromFieldCreated);
        }

        public void Dispose()
        {
            ViewModel.DataChanged -= HandleViewModelDataChanged;
            JsGrid?.Dispose();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-cost-centers");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-cost-centers__grid-section as-grid__section");
            builder.AddMarkupContent(4, "<div class=\"as-cost-centers__grid-header as-grid__header\"></div>");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "as-cost-centers__grid-container as-grid__container");
            builder.OpenComponent<JsGridBase<CostCenterDataView>>(7);
            builder.AddAttribute(8, "CommandButtonClicked", HandleCommandButtonClicked);
            builder.AddAttribute(9, "GridId", (object)"cost-centers");
            // The captured reference fills JsGrid, which OnAfterRenderAsync and the command
            // handler depend on.
            builder.AddComponentReferenceCapture(10, value => JsGrid = (JsGridBase<CostCenterDataView>)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // The edit dialog is rendered once and stays hidden until OpenEditingWindow calls Show
            // on this captured reference.
            builder.OpenComponent<CostCenterEditDialog>(12);
            builder.AddComponentReferenceCapture(13, value => EditDialog = (CostCenterEditDialog)value);
            builder.CloseComponent();
        }
    }
}
