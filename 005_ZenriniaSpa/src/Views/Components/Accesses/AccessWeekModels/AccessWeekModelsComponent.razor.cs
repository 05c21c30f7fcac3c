/*
 * Hosts a JsGrid of access week models together with their edit dialog, driven by
 * AccessWeekModelsComponentViewModel. On initialisation it calls Init on the view model,
 * subscribes to its DataChanged event and loads data from shared state under the LoadingData wait
 * state. After rendering, the grid is set up from the table descriptor of AccessWeekModel2 and
 * filled. Later view-model changes push fresh data to the grid and re-render the component. Grid
 * command buttons open the edit dialog for add, edit and copy, or delete the selected rows through
 * the view model.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Accesses;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessWeekModels;

public sealed class AccessWeekModelsComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Makes the grid set up and load only once, on the first render that reaches here, since
    /// JsGrid is only bound after rendering. Later data changes reach the grid through HandleViewModelDataChanged.
    /// </summary>
    private bool _loadDataInGrid = true;

    [Inject]
    private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

    [Inject]
    private AccessWeekModelsComponentViewModel ViewModel { get; set; }

    private JsGridBase<AccessWeekModelDataView> JsGrid { get; set; }

    private AccessWeekModelEditDialog EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;

            await SetupGridAsync();

            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        // Subscribed after Init and removed in Dispose, so the view model stops calling back into
        // this component once it is disposed.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync);
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        // Description columns get 200px and every other field column gets 100px; columns created
        // without a field are left unchanged.
        args.Column.Width = args.Field.Name == nameof(AccessWeekModelDataView.Description) ? "200px" : "100px";
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Every command runs inside RunAndCatch, so exceptions from reading the selection or
        // preparing an entity are handled by the facade instead of escaping the click handler.
        ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                {
                    var entity = ViewModel.GetNewItemForEdit();
                    OpenEditingWindow(entity);
                    break;
                }
                // Edit and Copy act on the single selected row id, while Delete takes every
                // selected id.
                case GridCommandType.Edit:
                {
                    long idEntity = JsGrid.GetSingleSelectedId();
                    var entity = ViewModel.GetItemForEdit(idEntity);
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Copy:
                {
                    long idEntity = JsGrid.GetSingleSelectedId();
                    var entity = ViewModel.GetItemAsCopy(idEntity);
                    OpenEditingWindow(entity);
                    break;
                }
                case GridCommandType.Delete:
                {
                    long[] selectedIds = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(selectedIds);
                    break;
                }
                // Other command types are ignored.
                default:
                {
                    break;
                }
            }
        });
    }

    /// <summary>
    /// Pushes the current data items to the grid and re-renders. It returns a completed task
    /// because all of its work is synchronous.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();

        return Task.CompletedTask;
    }

    private void OpenEditingWindow(AccessWeekModel2 entity)
    {
        // EditDialog is set by the reference capture in BuildRenderTree, so it stays null until
        // the first render.
        EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        await JsGrid.SetupAsync(
            TableDescriptorsStaticCatalogue.GetTableDescriptor<AccessWeekModel2>(),
            HandleGridBaseColumnFromFieldCreated,
            null
        );
    }

    public void Dispose()
    {
        JsGrid?.Dispose();

        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-access-week-models");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-access-week-models__grid-section as-grid__section");
        builder.AddMarkupContent(4, "<div class=\"as-access-week-models__grid-header as-grid__header\"></div>");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "as-access-week-models__grid-container as-grid__container");

        builder.OpenComponent<JsGridBase<AccessWeekModelDataView>>(7);
        builder.AddAttribute(8, "GridId", "access-week-models");
        builder.AddAttribute(9, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
        // This captured reference is used by grid setup, command handling and data updates.
        builder.AddComponentReferenceCapture(10, component => JsGrid = (JsGridBase<AccessWeekModelDataView>)component);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<AccessWeekModelEditDialog>(11);
        builder.AddComponentReferenceCapture(12, component => EditDialog = (AccessWeekModelEditDialog)component);
        builder.CloseComponent();
    }
}
