/*
 * Shows clocking custom formats in a JS grid backed by the injected view model, and routes grid
 * commands either to the edit dialog or to deletion. OnInitializedAsync loads the data and raises
 * a flag. The next OnAfterRenderAsync clears the flag, sets up the grid from the table descriptor
 * and fills it, because the grid reference is only assigned after rendering. After that,
 * DataChanged events from the view model refill the grid and re-render, and Dispose unsubscribes
 * the handler and disposes the grid.
 */
using Gallerio.Zenrinia.Metadata;
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Views.Components.Administration.ClockingCustomFormats;

public sealed partial class ClockingCustomFormatsComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set after the initial load and consumed by the next render, which performs grid setup and
    /// the first fill.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private ClockingCustomFormatsComponentViewModel ViewModel { get; set; }

    private JsGridBase<ClockingCustomFormatDataView> JsGrid { get; set; }

    private ClockingCustomFormatEditDialog EditDialog { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!_loadDataInGrid)
        {
            return;
        }

        // The flag is cleared before the await, so a render that happens during setup does not set
        // up the grid a second time.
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
        await ViewModel.LoadDataFromStateAsync();

        _loadDataInGrid = true;
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Add needs no selection, Edit and Copy read a single selected id, and Delete takes all
        // selected ids. Every case except Delete hands an entity to the edit dialog.
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditingWindow(ViewModel.GetNewItemForEdit());
                    break;

                case GridCommandType.Edit:
                    {
                        var id = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemForEdit(id));
                        break;
                    }

                case GridCommandType.Copy:
                    {
                        var id = JsGrid.GetSingleSelectedId();
                        OpenEditingWindow(ViewModel.GetItemAsCopy(id));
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

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns that were not built from a field keep whatever width they already have.
        if (args.Field == null)
        {
            return;
        }

        var field = args.Field;
        var column = args.Column;

        // For example, the Id column gets 70px, Description 200px, ClockingFormat 120px, and a
        // column for any other field falls back to 100px.
        column.Width = field.Name switch
        {
            nameof(ClockingCustomFormatDataView.Id) => "70px",
            nameof(ClockingCustomFormat2.Description) => "200px",
            nameof(ClockingCustomFormat2.ClockingFormat) => "120px",

            _ => "100px",
        };
    }

    private async void HandleShowClosedClockingCustomFormatsCheckChanged(AsCheckBox a, bool value)
    {
        try
        {
            // A failed reload shows the load-error toast here instead of letting the exception
            // leave the event handler.
            await ViewModel.LoadDataFromStateAsync();
        }
        catch
        {
            AppCommons.ApplicationStateFacade.ShowToastError(AppStrings.Error_LoadDataError);
        }
    }

    private void OpenEditingWindow(ClockingCustomFormat2 entity)
    {
        // If the dialog reference is not assigned yet, the command does nothing.
        EditDialog?.Show(entity);
    }

    private async Task SetupGridAsync()
    {
        // The grid's columns come from the catalogue descriptor for the view model's entity type.
        var gridDescriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        await JsGrid.SetupAsync(gridDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    private Task HandleViewModelDataChanged()
    {
        // If DataChanged fires before the grid reference exists, the refill is skipped here, and
        // the grid gets its data from the fill in OnAfterRenderAsync.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);

        StateHasChanged();
        return Task.CompletedTask;
    }

    public void Dispose()
    {
        // Removing the handler means the view model no longer calls into this component after it
        // is disposed.
        ViewModel.DataChanged -= HandleViewModelDataChanged;

        JsGrid?.Dispose();
    }
}
