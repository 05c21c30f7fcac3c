/*
 * Lists meal voices in a JavaScript-backed grid and routes its toolbar commands to the view model
 * and the edit dialog. Initialization subscribes to the view model's DataChanged event and loads
 * data through the application facade. Only when that load succeeds does the next render set up
 * the grid columns and fill the grid. Later data changes refresh the grid through the same event,
 * which Dispose detaches along with the grid.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Canteen;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.Canteen.MealVoices;

public sealed partial class MealVoicesComponent : IDisposable
{
    /// <summary>
    /// Set only by a successful load in OnInitializedAsync and consumed by the next OnAfterRender.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private MealVoicesComponentViewModel ViewModel { get; set; } = default!;

    private JsGridBase<MealVoiceDataView> JsGrid { get; set; } = null!;

    private MealVoiceEditDialog EditDialog { get; set; } = null!;

    protected override async void OnAfterRender(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // Cleared before awaiting, so renders that occur during grid setup do not repeat the
            // setup.
            _loadDataInGrid = false;
            await SetupGridAsync();
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);
        _loadDataInGrid = exception == null;
    }

    private void HandleButtonCommandClicked(GridBaseCommandArgs args)
    {
        // Wrapping in RunAndCatch lets the facade catch a failure from the grid or the view model
        // instead of letting it leave the click handler.
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    var itemForAdd = ViewModel.GetNewItemForEdit();
                    OpenEditingWindow(itemForAdd);
                    break;
                case GridCommandType.Edit:
                    // Edit and Copy act on the single selected row, while Delete acts on every
                    // selected row.
                    var editId = JsGrid.GetSingleSelectedId();
                    var itemForEdit = ViewModel.GetItemForEdit(editId);
                    OpenEditingWindow(itemForEdit);
                    break;
                case GridCommandType.Copy:
                    var copyId = JsGrid.GetSingleSelectedId();
                    var itemForCopy = ViewModel.GetItemAsCopy(copyId);
                    OpenEditingWindow(itemForCopy);
                    break;
                case GridCommandType.Delete:
                    var deleteIds = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(deleteIds);
                    break;
            }
        });
    }

    private void OpenEditingWindow(MealVoice2 entity)
    {
        EditDialog?.Show(entity);
    }

    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        StateHasChanged();
        return Task.CompletedTask;
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns not built from a field descriptor keep their existing width.
        if (args.Field == null) return;

        var descriptor = args.Field;
        var column = args.Column;

        // The Name column gets 200px, and every other field column gets 100px.
        column.Width = descriptor.Name switch
        {
            nameof(MealVoiceDataView.Name) => "200px",
            _ => "100px",
        };
    }

    private async Task SetupGridAsync()
    {
        // The column layout comes from the static table descriptor for the view model's entity
        // type.
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    public void Dispose()
    {
        // Unsubscribing stops the view model from calling back into a disposed component.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }
}
