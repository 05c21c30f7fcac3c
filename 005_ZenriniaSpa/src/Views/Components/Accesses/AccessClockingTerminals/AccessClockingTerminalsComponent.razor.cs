/*
 * Grid screen for access clocking terminals. On start it subscribes to the view model's
 * DataChanged event and loads data through the application state facade. A flag is set only when
 * that load returns null, and the next render then sets up the JavaScript grid from the data
 * view's table descriptor and fills it. Later data changes push the rows again and keep the
 * selection. Toolbar commands open the edit dialog with a copy, an existing item or a new item, or
 * delete the selected rows.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessClockingTerminals;

public sealed partial class AccessClockingTerminalsComponent : ComponentBase, IDisposable
{
    private bool _loadDataInGrid;

    [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = null!;
    [Inject] private AccessClockingTerminalsComponentViewModel ViewModel { get; set; } = null!;
    private JsGridBase<DataViews.Accesses.AccessClockingTerminalDataView>? JsGrid { get; set; }
    private AccessClockingTerminalEditDialog? EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Grid setup waits for a render because the JsGrid reference exists only after rendering.
        // The flag is cleared before the await, so a render during setup cannot run it twice.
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
        _loadDataInGrid = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.LoadDataFromStateAsync) is null;
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null)
        {
            return;
        }

        GridColumnDefinition column = args.Column;

        // Field names are matched after lowering their first letter, so "TerminalId" matches
        // "terminalId". Fields not listed keep the grid's default width.
        switch (UtilFormat.ToLowerFirst(args.Field.Name))
        {
        case "id":
            column.Width = "70px";

            break;
        case "code":
            column.Width = "100px";

            break;
        case "name":
            column.Width = "200px";

            break;
        case "terminalId":
            column.Width = "100px";

            break;
        }
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Each command runs through the facade's RunAndCatch wrapper rather than directly in the
        // click handler.
        ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
            case GridCommandType.Copy:
                {
                    long id = JsGrid!.GetSingleSelectedId();
                    ClockingTerminal2 entity = ViewModel.GetItemAsCopy(id);

                    OpenEditingWindow(entity);

                    break;
                }
            case GridCommandType.Edit:
                {
                    long id = JsGrid!.GetSingleSelectedId();
                    ClockingTerminal2 entity = ViewModel.GetItemForEdit(id);

                    OpenEditingWindow(entity);

                    break;
                }
            case GridCommandType.Add:
                {
                    ClockingTerminal2 entity = ViewModel.GetNewItemForEdit();

                    OpenEditingWindow(entity);

                    break;
                }
            case GridCommandType.Delete:
                {
                    // Delete works on every selected row, while Copy and Edit ask the grid for
                    // exactly one selected id.
                    long[] ids = JsGrid!.GetSelectedIds();

                    ViewModel.DeleteItems(ids);

                    break;
                }
            }
        });
    }

    private Task HandleViewModelDataChanged()
    {
        // Keeps the current selection, unlike the first fill after setup. StateHasChanged is
        // needed because this runs from the view model event rather than from a UI event.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), preserveSelection: true);

        StateHasChanged();

        return Task.CompletedTask;
    }

    private void OpenEditingWindow(ClockingTerminal2 entity)
    {
        // If the dialog reference has not been captured yet, nothing opens.
        EditDialog?.Show(entity, default);
    }

    private async Task SetupGridAsync()
    {
        ITableDescriptor metadata = TableDescriptorsStaticCatalogue.GetTableDescriptor<DataViews.Accesses.AccessClockingTerminalDataView>();

        await JsGrid!.SetupAsync(metadata, HandleGridBaseColumnFromFieldCreated).ConfigureAwait(false);
    }

    public void Dispose()
    {
        // Unsubscribing stops the view model from calling back into this disposed component.
        JsGrid?.Dispose();
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }
}
