/*
 * Shows reclassification schemas in a JS-backed grid and routes grid commands to an edit dialog or
 * to the view model. Initialization subscribes to view model data changes and loads data from
 * shared state. Grid setup and the first data push happen later, after a render. Later data
 * changes refresh the grid and rerender. Dispose unsubscribes and disposes the grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemas;

public sealed partial class ReclassificationSchemasComponent : ComponentBase, IDisposable
{
    #region Fields

    /// <summary>
    /// Set only when the initial load returns null. It defers grid setup to the next render, when
    /// the grid reference exists.
    /// </summary>
    private bool _loadDataInGrid;

    #endregion










    #region Injections

    [Inject]
    private ILogger<ReclassificationSchemasComponent> Logger { get; set; }

    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private ReclassificationSchemasComponentViewModel ViewModel { get; set; }

    #endregion










    #region References

    private JsGridBase<ReclassificationSchemaDataView> JsGrid { get; set; }
    private ReclassificationSchemaEditDialog EditDialog { get; set; }

    #endregion










    #region Lifecycle

    /// <summary>
    /// The flag is cleared before awaiting setup, so a render that happens during setup does not
    /// run it a second time.
    /// </summary>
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
        // Subscribing view model events.
        ViewModel.Init();
        // Init runs before the handler is attached, so the handler is only subscribed after the
        // view model is initialized.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // The load runs through the state facade. Only a null result enables grid loading on the
        // following render.
        _loadDataInGrid = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync) is null;
    }

    #endregion










    #region Event handling

    /// <summary>
    /// Every command runs inside RunAndCatch. Edit and Copy need exactly one selected row. Copy
    /// also passes the source id to the dialog. Delete acts on all selected ids.
    /// </summary>
    void HandleCommandButtonClicked(GridBaseCommandArgs args) => AppCommons.ApplicationStateFacade.RunAndCatch(() =>
    {
        switch (args.CommandType)
        {
            case GridCommandType.Add:
                var newEntity = ViewModel.GetNewItemForEdit();
                OpenEditingWindow(newEntity);
                break;

            case GridCommandType.Edit:
                var editId = JsGrid.GetSingleSelectedId();
                var editEntity = ViewModel.GetItemForEdit(editId);
                OpenEditingWindow(editEntity);
                break;

            case GridCommandType.Copy:
                var copyId = JsGrid.GetSingleSelectedId();
                var copyEntity = ViewModel.GetItemAsCopy(copyId);
                OpenEditingWindow(copyEntity, copyId);
                break;

            case GridCommandType.Delete:
                var deleteIds = JsGrid.GetSelectedIds();
                ViewModel.DeleteItems(deleteIds);
                break;
        }
    });

    /// <summary>
    /// Sizes columns by field name: "id" gets 70px, "description" gets 200px, and all others get
    /// 100px. Columns that have no field keep their default width.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null)
        {
            return;
        }

        var field = args.Field;
        var column = args.Column;

        column.Width = field.Name switch
        {
            "id" => "70px",
            "description" => "200px",
            _ => "100px",
        };
    }

    #endregion










    #region Methods

    /// <summary>
    /// Returns void so the synchronous command switch can call it. Because of that, errors from the
    /// dialog are caught and logged here rather than passed back to the caller.
    /// </summary>
    private async void OpenEditingWindow(ReclassificationSchema2 entity, long? idCopyFromReclassificationSchema = null)
    {
        try
        {
            await EditDialog.ShowAsync(entity, idCopyFromReclassificationSchema);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, $"Error opening user editing dialog.");
        }
    }

    #region Data loading

    /// <summary>
    /// The table descriptor is chosen by the view model's entity type. The width handler is passed
    /// in so it applies while columns are created.
    /// </summary>
    private async Task SetupGridAsync()
    {
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);
        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    #endregion

    #region IDisposable implementation

    /// <summary>
    /// Unsubscribing stops the view model from calling into this component after disposal.
    /// </summary>
    public void Dispose()
    {
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }

    #endregion

    /// <summary>
    /// Pushes the full current item set to the grid, then rerenders the component.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();
        return Task.CompletedTask;
    }

    #endregion
}
