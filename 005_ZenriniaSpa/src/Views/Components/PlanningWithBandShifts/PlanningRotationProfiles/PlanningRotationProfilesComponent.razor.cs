/*
 * Shows rotation profiles in a JavaScript-backed grid and routes the grid's command buttons to the
 * view model and an edit dialog. Initialization runs the view model's Init, subscribes to its
 * DataChanged event and loads data from shared state. The first render after that load sets up the
 * grid columns and fills the grid. Later DataChanged events refill the grid and re-render, and
 * Dispose removes the subscription.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.PlanningWithBandShifts;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.ProfileEditor;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles;

public sealed partial class PlanningRotationProfilesComponent : ComponentBase, IDisposable
{
    [Inject] private IAppCommonsService AppCommons { get; set; }

    /// <summary>
    /// Automatically injected.
    /// </summary>
    [Inject] private PlanningRotationProfilesComponentViewModel ViewModel { get; set; }

    private JsGridBase<PlanningRotationProfileDataView> JsGrid { get; set; }

    private PlanningRotationProfileEditDialog EditDialog { get; set; }

    protected override void OnInitialized()
    {
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The flag is cleared before the first await, so renders that happen while the grid is
        // being set up do not repeat the setup or the loading.
        if (_loadDataInGrid)
        {
            _loadDataInGrid = false;
            await SetupGridAsync();
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    protected override async Task OnInitializedAsync()
    {
        await ViewModel.LoadDataFromStateAsync();
        _loadDataInGrid = true;
    }

    #region Event handlers

    private Task HandleViewModelDataChanged()
    {
        // Passes true here, while the first fill in OnAfterRenderAsync passes false; each call
        // hands the grid a fresh array of the current items.
        JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);
        StateHasChanged();

        return Task.CompletedTask;
    }

    #endregion

    #region Grid handling

    private async Task SetupGridAsync()
    {
        var descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(ViewModel.EntityType);

        await JsGrid.SetupAsync(descriptor, HandleGridBaseColumnFromFieldCreated, null);
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // A column without a backing field keeps the width the grid gave it; the Name column gets
        // 200px and every other field column gets 100px.
        if (args.Field is null)
        {
            return;
        }

        var field = args.Field;
        var column = args.Column;

        switch (field.Name)
        {
            case nameof(PlanningRotationProfileDataView.Name):
                column.Width = "200px";
                break;
            default:
                column.Width = "100px";
                break;
        }
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        // Add opens the dialog with a new item and no source id, Copy and Edit read the single
        // selected id and pass it on, and Delete takes every selected id; other command types do
        // nothing. Everything runs inside RunAndCatch.
        AppCommons.ApplicationStateFacade.RunAndCatch(() =>
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditingWindow(ViewModel.GetNewItemForEdit(), null);
                    break;
                case GridCommandType.Copy:
                    var copyId = JsGrid.GetSingleSelectedId();
                    var entity = ViewModel.GetItemAsCopy(copyId);
                    OpenEditingWindow(entity, copyId);
                    break;
                case GridCommandType.Edit:
                    var id = JsGrid.GetSingleSelectedId();
                    var model = ViewModel.GetItemForEdit(id);
                    OpenEditingWindow(model, id);
                    break;
                case GridCommandType.Delete:
                    var ids = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(ids);
                    break;
            }
        });
    }

    #endregion
    private void OpenEditingWindow(PlanningRotationProfile2 entity, long? idCopyFromBandShiftDemandRule)
    {
        // Nothing happens if the dialog reference is null. The second argument is null for Add and
        // the selected id for Copy and Edit.
        EditDialog?.Show(entity, idCopyFromBandShiftDemandRule);
    }

    #region IDisposable

    public void Dispose()
    {
        // Unsubscribing stops the view model from calling back into this component after it is
        // disposed.
        ViewModel.DataChanged -= HandleViewModelDataChanged;

        JsGrid?.Dispose();
    }

    #endregion
    private bool _loadDataInGrid;
}
