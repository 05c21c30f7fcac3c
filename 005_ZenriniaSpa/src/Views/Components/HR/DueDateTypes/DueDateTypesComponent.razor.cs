/*
 * Shows due date types in a JavaScript grid backed by a view model that loads from shared state.
 * Initialization runs `ViewModel.Init`, subscribes to its `DataChanged` event and then loads the
 * data under a loading indicator. The grid is only set up on the render that follows, because
 * `JsGrid` is a component reference that exists only after rendering. Grid command buttons go to
 * the view model or open the edit dialog. Later data changes refresh the grid's data source, and
 * `Dispose` removes the subscription.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.HR.DueDates;

namespace Zenrinia.Spa.Views.Components.HR.DueDateTypes;

public sealed partial class DueDateTypesComponent: IDisposable
{
    /// <summary>
    /// Raised once the initial load finishes, so `OnAfterRenderAsync` sets up the grid and pushes
    /// the data exactly once, after `JsGrid` has been assigned.
    /// </summary>
    private bool _loadDataInGrid;
    
    [Inject]
    private IAppCommonsService Commons { get; set; } = null!;
    
    [Inject]
    private DueDateTypesComponentViewModel ViewModel { get; set; } = null!;
    
    private JsGridBase<DueDateTypeDataView> JsGrid { get; set; } = null!;

    private DueDateTypeEditDialog EditDialog { get; set; } = null!;
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // Cleared before the await, so a render that happens while setup is still running does
            // not set up the grid a second time.
            _loadDataInGrid = false;
            await SetupGridAsync();
            // Passes an array snapshot, so later changes to `DataItems` reach the grid only
            // through `HandleViewModelDataChanged`.
            JsGrid.SetDataSource(ViewModel.Data.DataItems.ToArray());
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();

        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // The returned result is not checked, so the flag below is raised as soon as this call
        // returns.
        await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            () => ViewModel.LoadDataFromStateAsync()
        );

        _loadDataInGrid = true;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        Commons.ApplicationStateFacade.RunAndCatch(() => 
        {
            // Copy and Edit act on the single selected row, Delete acts on every selected row, and
            // Add needs no selection. Any other command type does nothing.
            switch(args.CommandType)
            {
                case GridCommandType.Copy:
                    var idToDuplicateItem = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemAsCopy(idToDuplicateItem));
                    break;
                case GridCommandType.Edit:
                    var idToEditItem = JsGrid.GetSingleSelectedId();
                    OpenEditingWindow(ViewModel.GetItemForEdit(idToEditItem));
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
    /// Fixes the width of the `Id` and `Name` columns by field name. Columns that have no field
    /// descriptor, and all other columns, keep their default width.
    /// </summary>
    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }
        
        var fieldDescriptor = args.Field;
        var column = args.Column;

        switch (fieldDescriptor.Name)
        {
            case nameof(DueDateType.Id):
                column.Width = "70px";
                break;
            case nameof(DueDateType.Name):
                column.Width = "50px";
                break;
        }
    }
    
    /// <summary>
    /// `JsGrid` may still be unset if the view model raises `DataChanged` before the first render.
    /// `StateHasChanged` refreshes the rest of the view.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        StateHasChanged();
        return Task.CompletedTask;
    }
    
    /// <summary>
    /// `entity` may be null. The call is skipped while the dialog reference has not been assigned
    /// yet.
    /// </summary>
    private void OpenEditingWindow(DueDateType? entity)
    {
        EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        // Columns come from the table descriptor for the view model's entity type.
        // `HandleGridBaseColumnFromFieldCreated` runs as each column is created.
        var tableDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    public void Dispose()
    {
        // Unsubscribes so that data changes raised after disposal no longer call back into this
        // component.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }
}
