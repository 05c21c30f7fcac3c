/*
 * Grid screen for access week models. On start it subscribes to the view model's DataChanged event
 * and loads data through the application state facade, reached via the common services. A null
 * result marks the grid for setup on the next render, where the JavaScript grid is built from the
 * descriptor for the view model's entity type and then filled. Toolbar commands open the edit
 * dialog with a copy, an existing item or a new item, or delete the selected rows. Later data
 * changes refill the grid and keep the selection.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelEdit;
using Zenrinia.Spa.DataViews.AccessesTmc;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels;

public sealed partial class TmcAccessWeekModelsComponent : ComponentBase, IDisposable
{
    private bool _loadDataInGrid;

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private TmcAccessWeekModelsComponentViewModel ViewModel { get; set; } = null!;
    private JsGridBase<TmcAccessWeekModelDataView>? JsGrid { get; set; }
    private TmcAccessWeekModelEditDialog? EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs once after a successful load. The flag is cleared before grid setup is awaited, and
        // ConfigureAwait(true) resumes on the renderer's context before the data is pushed without
        // keeping selection.
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;
            await SetupGridAsync().ConfigureAwait(true);
            
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), preserveSelection: false);
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // The flag stays false when the wrapped load returns anything but null, so the grid is
        // then never set up or filled.
        _loadDataInGrid = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync) is null;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
            case GridCommandType.Copy:
                {
                    long id = JsGrid!.GetSingleSelectedId();
                    TmcAccessWeekModel entity = ViewModel.GetItemAsCopy(id);

                    OpenEditingWindow(entity);

                    break;
                }
            case GridCommandType.Edit:
                {
                    long id = JsGrid!.GetSingleSelectedId();
                    TmcAccessWeekModel entity = ViewModel.GetItemForEdit(id);

                    OpenEditingWindow(entity);

                    break;
                }
            case GridCommandType.Add:
                {
                    TmcAccessWeekModel entity = ViewModel.GetNewItemForEdit();

                    OpenEditingWindow(entity);

                    break;
                }
            case GridCommandType.Delete:
                {
                    long[] ids = JsGrid!.GetSelectedIds();

                    ViewModel.DeleteItems(ids);

                    break;
                }
            }
        });
    }

    /// <summary>
    /// Static because it uses only the event args. Names are compared exactly through nameof on the
    /// data view, so the widths follow a renamed property. Other fields keep the default width.
    /// </summary>
    private static void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null)
        {
            return;
        }

        FieldDescriptor field = args.Field;
        GridColumnDefinition column = args.Column;

        switch(field.Name)
        {
        case nameof(TmcAccessWeekModelDataView.Id):
            column.Width = "70px";

            break;
        case nameof(TmcAccessWeekModelDataView.Name):
            column.Width = "150px";

            break;
        case nameof(TmcAccessWeekModelDataView.Direction):
            column.Width = "80px";

            break;
        }
    }

    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), preserveSelection: true);

        StateHasChanged();

        return Task.CompletedTask;
    }

    private void OpenEditingWindow(TmcAccessWeekModel entity)
    {
        EditDialog?.Show(entity, default);
    }

    private async Task SetupGridAsync()
    {
        // Looks up the descriptor by the view model's entity type rather than by naming the data
        // view type.
        ITableDescriptor metadata = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        await JsGrid!.SetupAsync(metadata, HandleGridBaseColumnFromFieldCreated).ConfigureAwait(false);
    }

    public void Dispose()
    {
        // Removing the handler stops the view model from refilling this component's grid after
        // disposal.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }
}
