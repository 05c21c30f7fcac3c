/*
 * Grid component that lists band shift model profiles supplied by its view model. OnInitialized
 * initializes the view model and subscribes to its DataChanged event. OnInitializedAsync then
 * loads the data through RunWaitAndCatchAsync and, only on success, arms _loadDataInGrid, so the
 * next render builds the grid columns and fills the grid. Later data changes push a new array to
 * the grid and trigger a rerender. Copy, Edit and Add open the edit dialog with an entity from the
 * view model, while Delete hands the selected ids to the view model. Dispose unsubscribes and
 * disposes the grid.
 */
namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfiles;

using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Metadata;
using Services.Application;
using Zenrinia.Spa.DataViews.PlanningWithBandShifts;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Views.Bases.Grid;
using Views.Bases.JsGrid;

public sealed partial class BandShiftModelProfilesComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set once the first load succeeds; while false, OnAfterRenderAsync never sets up the grid or
    /// pushes data to it.
    /// </summary>
    private bool _loadDataInGrid;
    [Inject] private ILogger<BandShiftModelProfilesComponent> Logger { get; set; }
    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private BandShiftModelProfilesComponentViewModel ViewModel { get; set; }
    private JsGridBase<BandShiftModelProfileDataView> JsGrid { get; set; }
    private BandShiftModelProfileEditDialog EditDialog { get; set; }

    protected override void OnInitialized() 
    {
        this.ViewModel.Init();
        this.ViewModel.DataChanged += this.HandleViewModelDataChanged;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (this._loadDataInGrid)
        { 
            // The flag is cleared before the awaits, so a render that runs while setup is still
            // pending does not start setup a second time.
            this._loadDataInGrid = false;            
            await this.SetupGridAsync();

            // Data is set only after setup, so the columns exist before rows arrive; if the grid
            // reference is not bound, nothing is pushed.
            this.JsGrid?.SetDataSource(this.ViewModel.Data.DataItems.ToArray());
        }
    }

    protected override async Task OnInitializedAsync()
    {
        var exception = await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, this.ViewModel.InitAsync);
        this._loadDataInGrid = exception == null;
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns that were not built from a field keep their default settings.
        if (args.Field == null)
        {
            return;
        }

        GridColumnDefinition column = args.Column;

        // Every field column gets the same fixed width, whatever the field.
        var width = "100px";

        column.Width = width;
    }

    private Task HandleViewModelDataChanged()
    {
        // If the grid is not bound yet, only the rerender happens, and the data reaches the grid
        // once OnAfterRenderAsync runs setup.
        this.JsGrid?.SetDataSource(this.ViewModel.Data.DataItems.ToArray());

        this.StateHasChanged();

        return Task.CompletedTask;
    }

    /// <summary>
    /// Performs the grid initialization that is only done once: generates the grid columns from metadata.
    /// </summary>
    private async Task SetupGridAsync()
    {
        ITableDescriptor table = TableDescriptorsStaticCatalogue.GetTableDescriptor(this.ViewModel.EntityType);

        // ColumnFromFieldCreated is used to set custom column per area properties to all columns generation.
        await this.JsGrid.SetupAsync(table, this.HandleGridBaseColumnFromFieldCreated);
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        this.AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Copy:

                    // For Copy, the selected row's id is passed to the dialog as the copy source;
                    // Edit and Add pass null instead.
                    long idToCopy = this.JsGrid.GetSingleSelectedId();

                    var copyEntity = this.ViewModel.GetItemAsCopy(idToCopy);

                    this.OpenEditingWindow(copyEntity, idToCopy);
                    break;

                case GridCommandType.Edit:
                    long idToEdit = this.JsGrid.GetSingleSelectedId();
                    var selectedEntity = this.ViewModel.GetItemForEdit(idToEdit);

                    this.OpenEditingWindow(selectedEntity, null);
                    break;

                case GridCommandType.Add:
                    var newEntity = this.ViewModel.GetNewItemForEdit();

                    this.OpenEditingWindow(newEntity, null);
                    break;

                case GridCommandType.Delete:
                    // Delete works on all selected ids and opens no dialog.
                    long[] idToDelete = this.JsGrid.GetSelectedIds();

                    this.ViewModel.DeleteItems(idToDelete);
                    break;
            }
        });
    }

    private void OpenEditingWindow(BandShiftModelProfile2 entity, long? idCopyFromBandShiftModelProfile)
    {
        // Errors thrown by Show are logged and not rethrown; when the dialog reference is null,
        // nothing is shown.
        try
        {
            this.EditDialog?.Show(entity, idCopyFromBandShiftModelProfile);
        }
        catch (Exception e)
        {
            this.Logger.LogError(e, "Error opening user editing dialog.");
        }
    }

    public void Dispose()
    {
        // Unsubscribing stops the view model from calling HandleViewModelDataChanged after this
        // component is disposed.
        this.ViewModel.DataChanged -= this.HandleViewModelDataChanged;
        this.JsGrid?.Dispose();
    }
}
