/*
 * Shows expense causals in a JS grid and routes grid commands to the view model and the edit
 * dialog. OnInitialized prepares the view model and subscribes to DataChanged. OnInitializedAsync
 * loads the data and then raises a flag. The next after-render pass sets up the grid and fills it
 * once, since the grid reference exists only after rendering. Later view model changes refill the
 * grid through the event handler, and Dispose unsubscribes.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels.JobsAndExpenses;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseCausals;

public sealed partial class ExpenseCausalsComponent : ComponentBase, IDisposable
{
    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private ExpenseCausalsComponentViewModel ViewModel { get; set; }
    private JsGridBase<ExpenseCausalDataView> JsGrid { get; set; }
    private ExpenseCausalEditDialog EditDialog { get; set; }

    /// <summary>
    /// Set only after the view model data has loaded. It is cleared before the awaited grid setup,
    /// so a render that happens during that await does not set up the grid a second time.
    /// </summary>
    private bool _loadDataInGrid;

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
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.InitAsync();

        _loadDataInGrid = true;
    }

    /// <summary>
    /// JsGrid may still be null if data changes before the first render. StateHasChanged then
    /// re-renders the component with the new data.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();

        return Task.CompletedTask;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            // Copy and Edit act on exactly one selected row, and Delete takes every selected id.
            // Add needs no selection.
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                    long idCopy = JsGrid.GetSingleSelectedId();
                    ExpenseCausal2 entityCopy = ViewModel.GetItemAsCopy(idCopy);
                    OpenEditingWindow(entityCopy);
                    break;
                case GridCommandType.Edit:
                    long id = JsGrid.GetSingleSelectedId();
                    ExpenseCausal2 entityEdit = ViewModel.GetItemForEdit(id);
                    OpenEditingWindow(entityEdit);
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

    /// <summary>
    /// Gives fixed widths to the Id, IdBaseVoice and Name columns, while other columns keep their
    /// default width. Columns without a field are left untouched.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field == null)
        {
            return;
        }

        var field = args.Field;
        var column = args.Column;
        switch (field.Name)
        {
            case nameof(ExpenseCausal2.Id):
                column.Width = "70px";
                break;
            case nameof(ExpenseCausal2.IdBaseVoice):
                column.Width = "100px";
                break;
            case nameof(ExpenseCausal2.Name):
                column.Width = "200px";
                break;
        }
    }

    private void OpenEditingWindow(ExpenseCausal2 entity)
    {
        // The dialog reference is assigned only after rendering, so a command issued before that
        // opens nothing.
        EditDialog?.Show(entity, null);
    }

    private async Task SetupGridAsync()
    {
        var tableDescription = TableDescriptorsStaticCatalogue.GetTableDescriptor<ExpenseCausal2>();

        // The column callback runs for each column built from the table descriptor, which is how
        // the fixed widths are applied.
        await JsGrid.SetupAsync(
            tableDescription,
            HandleGridBaseColumnFromFieldCreated,
            null);
    }

    public void Dispose()
    {
        // Unsubscribing stops the view model from calling back into this component after it is
        // disposed.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }
}
