/*
 * Shows shift bands in a JavaScript-backed grid and routes grid commands to the view model and the
 * edit dialog. OnInitialized sets up the view model and subscribes to its DataChanged event.
 * OnInitializedAsync loads the data and raises a flag. On the next render after that, the grid
 * reference exists, so OnAfterRenderAsync sets up the columns and loads the rows. After this,
 * every view-model data change pushes fresh rows into the grid and re-renders the component.
 * Dispose releases the grid and unsubscribes from the event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.ShiftBands.ShiftBandEdit;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.ShiftBands;

public sealed partial class ShiftBandsComponent : IDisposable
{
    #region Fields

    /// <summary>
    /// Raised once the data has loaded. It makes the next after-render pass set up and fill the
    /// grid.
    /// </summary>
    private bool _loadDataInGrid;

    #endregion

    #region Properties

    private JsGridBase<DataViews.PlanningWithBandShifts.ShiftBandDataView> JsGrid { get; set; }

    private ShiftBandEditDialog EditDialog { get; set; }

    [Inject] private ShiftBandsComponentViewModel ViewModel { get; set; }

    [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

    #endregion

    #region Life cycle methods

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!_loadDataInGrid)
            return;

        // Clearing the flag before the await keeps any render that happens during setup from
        // running setup a second time.
        _loadDataInGrid = false;

        await SetupGridAsync();

        // The first fill comes from here, because data changes that arrive before the grid exists
        // are ignored.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();
        _loadDataInGrid = true;
    }

    #endregion

    #region Private methods

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
            return;

        const string defaultWidth = "100px";
        
        // Only the default branch exists, so every column is 100px wide.
        args.Column.Width = args.Field.Name switch
        {
            _ => defaultWidth
        };
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        ApplicationStateFacade.RunAndCatch(() =>
        {
            // Copy and Edit use the single selected row, Delete uses every selected row, and Add
            // needs no selection. Any other command type does nothing.
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                    {
                        var id = JsGrid.GetSingleSelectedId();

                        var entity = ViewModel.GetItemAsCopy(id);

                        OpenEditingWindow(entity);
                        break;
                    }

                case GridCommandType.Edit:
                    {
                        var id = JsGrid.GetSingleSelectedId();

                        var entity = ViewModel.GetItemForEdit(id);

                        OpenEditingWindow(entity);
                        break;
                    }

                case GridCommandType.Add:
                    {
                        var entity = ViewModel.GetNewItemForEdit();

                        OpenEditingWindow(entity);
                        break;
                    }

                case GridCommandType.Delete:
                    {
                        var ids = JsGrid.GetSelectedIds();

                        ViewModel.DeleteItems(ids);
                        break;
                    }
            }
        });
    }

    private Task HandleViewModelDataChanged()
    {
        // Before the first render the grid does not exist yet. OnAfterRenderAsync fills it later
        // from the same data.
        if (JsGrid is null)
            return Task.CompletedTask;

        var dataViews = ViewModel.Data.DataItems.ToArray();

        JsGrid.SetDataSource(dataViews);

        StateHasChanged();
        return Task.CompletedTask;
    }

    private void OpenEditingWindow(ShiftBand2 entity)
    {
        // If the dialog has not rendered yet, no window opens.
        EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    #endregion

    #region Disposing pattern

    public void Dispose()
    {
        JsGrid?.Dispose();
        // Unsubscribing means the view model no longer calls back into this disposed component.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }

    #endregion
}
