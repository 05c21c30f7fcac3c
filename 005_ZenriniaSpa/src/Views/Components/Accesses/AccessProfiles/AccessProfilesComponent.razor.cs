/*
 * Shows access profiles in a JS grid and opens the edit dialog for grid commands. OnInitialized
 * starts the view model and subscribes to its DataChanged event. OnInitializedAsync loads data
 * from the shared state inside a loading wrapper, sets a flag and requests a render. The next
 * OnAfterRenderAsync consumes that flag, sets up the grid and fills it. Later view-model changes
 * push fresh rows through HandleViewModelDataChanged, and Dispose releases the grid and the
 * subscription.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Zenrinia.Spa.DataViews.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessProfiles;

public sealed partial class AccessProfilesComponent : ComponentBase, IDisposable
{
    /// <summary>
    /// Set once data is loaded; the following after-render pass consumes it so the grid is set up
    /// and filled only once per load.
    /// </summary>
    private bool _loadDataInGrid;

    [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = null!;
    [Inject] private AccessProfilesComponentViewModel ViewModel { get; set; } = null!;
    private JsGridBase<AccessProfileDataView> JsGrid { get; set; } = null!;
    private AccessProfileEditDialog EditDialog { get; set; } = null!;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_loadDataInGrid)
        {
            // Cleared before the awaited setup so a render that happens during setup does not run
            // it a second time.
            _loadDataInGrid = false;
            await SetupGridAsync();

            var dataView = ViewModel.Data.DataItems.ToArray();
            JsGrid?.SetDataSource(dataView, false);
        }
    }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        // The matching removal is in Dispose; both must stay paired.
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        // Loads from the shared state, then triggers a render so that
        // OnAfterRenderAsync fills the grid.
        await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await ViewModel.LoadDataFromStateAsync();

            _loadDataInGrid = true;
            StateHasChanged();
        });
    }

    #region GRID

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        var field = args.Field;
        if (field is null)
            return;

        // Description columns get 200px and every other field gets 100px; a column without a field
        // keeps its default width.
        args.Column.Width = field.Name switch
        {
            "Description" => "200px",
            _ => "100px",
        };
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Every command runs inside RunAndCatch.
        ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Copy:
                {
                    // Copy and Edit act on the single selected row, while Delete takes every
                    // selected id.
                    var toCopyId = JsGrid.GetSingleSelectedId();
                    var accessProfile = ViewModel.GetItemAsCopy(toCopyId);
                    OpenEditingWindow(accessProfile);
                    break;
                }
                case GridCommandType.Edit:
                {
                    var toEditId = JsGrid.GetSingleSelectedId();
                    var accessProfile = ViewModel.GetItemForEdit(toEditId);
                    OpenEditingWindow(accessProfile);
                    break;
                }
                case GridCommandType.Add:
                {
                    var accessProfile = ViewModel.GetNewItemForEdit();
                    OpenEditingWindow(accessProfile);
                    break;
                }
                case GridCommandType.Delete:
                {
                    var toEditIds = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(toEditIds);
                    break;
                }
            }
        });
    }

    #endregion

    private Task HandleViewModelDataChanged()
    {
        var dataView = ViewModel.Data.DataItems.ToArray();
        // The null-conditional call skips the refresh if the grid reference is not set yet; the
        // second argument is true here, unlike the initial fill.
        JsGrid?.SetDataSource(dataView, true);
        StateHasChanged();

        return Task.CompletedTask;
    }

    private void OpenEditingWindow(AccessProfile2 accessProfile)
    {
        // No close callback is passed; the dialog is skipped if its reference is not set.
        EditDialog?.Show(accessProfile);
    }

    private async Task SetupGridAsync()
    {
        await JsGrid.SetupAsync(TableDescriptorsStaticCatalogue.GetTableDescriptor<AccessProfile2>(), HandleGridBaseColumnFromFieldCreated);
    }

    public void Dispose()
    {
        // Releases the grid and detaches from the view model so the event no longer reaches this
        // component.
        JsGrid?.Dispose();
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }
}
