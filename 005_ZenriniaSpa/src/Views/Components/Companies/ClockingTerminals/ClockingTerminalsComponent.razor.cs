/*
 * Hosts a grid of clocking terminals and routes its command buttons to the edit dialog or to the
 * view model. OnInitialized sets up the view model and subscribes to DataChanged.
 * OnInitializedAsync runs InitAsync under the application facade and, only on success, raises a
 * flag. The next render then builds the grid columns from the entity's table descriptor and loads
 * the data. Add, edit and copy open the dialog with an entity from the view model, and delete
 * passes all selected ids. Each later data change reloads the grid and re-renders. Dispose
 * unsubscribes and disposes the grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.State;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Companies.ClockingTerminals;

public sealed partial class ClockingTerminalsComponent: ComponentBase, IDisposable
{
    /// <summary>
    /// Set only when async initialization succeeds, and cleared on first use, so grid setup and the
    /// initial load run once.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private ClockingTerminalsComponentViewModel ViewModel { get; set; } = null!;

    private JsGridBase<ClockingTerminalDataView>? JsGrid { get; set; }

    private ClockingTerminalEditDialog? EditDialog { get; set; }

        
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The grid is set up after a render because the JsGrid reference is assigned during
        // rendering.
        if(!_loadDataInGrid)
        {
            return;
        }
        _loadDataInGrid = false;

        await SetupGridAsync();
            
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }
        
    protected override async Task OnInitializedAsync()
    {
        Exception? creationException = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, ViewModel.InitAsync);
        
        if(creationException is null)
        {
            _loadDataInGrid = true;
        }
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Only columns made from a field are adjusted. Names are compared with a lowercased first
        // letter, so a field "Code" gets 100px; other columns keep their width.
        if(args.Field == null) return;

        GridColumnDefinition definition = args.Column;
        switch(UtilFormat.ToLowerFirst(args.Field.Name))
        {
            case "id":
                definition.Width = "70px";
                break;
            case "code":
                definition.Width = "100px";
                break;
        }
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Edit and copy act on the single selected id, while delete takes every selected id.
        AppCommons.ApplicationStateFacade.RunAndCatch(
            () =>
            {
                switch(args.CommandType)
                {
                    case GridCommandType.Add:
                        OpenEditingWindow(ViewModel.GetNewItemForEdit());
                        break;

                    case GridCommandType.Edit:
                        long id = JsGrid!.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemForEdit(id));
                        break;

                    case GridCommandType.Copy:
                        long id1 = JsGrid!.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemAsCopy(id1));
                        break;

                        
                    case GridCommandType.Delete:
                        long[] itemsSelected = JsGrid!.GetSelectedIds();
                        ViewModel.DeleteItems(itemsSelected);
                        break;
                }
            });
    }

    private Task HandleViewModelDataChanged()
    {
        // Runs on each DataChanged to push the current items into the grid and re-render. All its
        // work is synchronous, so it returns a completed task.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
        StateHasChanged();
        return Task.CompletedTask;
    }

    private void OpenEditingWindow(ClockingTerminal2 entity)
    {
        // No closing callback is passed to the dialog.
        EditDialog?.Show(entity);
    }
 
    private async Task SetupGridAsync()
    {
        ITableDescriptor descriptor =
            TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        // The column handler is passed in so the width rules apply as each column is created.
        await JsGrid!.SetupAsync(descriptor, HandleGridBaseColumnFromFieldCreated);
    }

    public void Dispose()
    {
        // Unsubscribing stops the injected view model from calling this component after it has
        // been removed.
        ViewModel.DataChanged -= HandleViewModelDataChanged;
        JsGrid?.Dispose();
    }
}
