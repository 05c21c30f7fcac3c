/*
 * Code-behind for a Blazor component that edits band shift models. The user picks a planning unit
 * and a model, adds or removes planning positions, creates, renames and deletes models, and saves
 * the edited items. Data and loading logic live in the injected view model. The component forwards
 * clicks and selection changes to it, often wrapped in RunWaitAndCatchAsync with an operation
 * type, and re-renders when the view model raises DataChanged. If unsaved changes exist, changing
 * the selection first asks the user to confirm.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningPositionSelection;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels.BandShiftModelEdit;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels;

public sealed partial class BandShiftModelsComponent
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; } = default!;

    [Inject]
    private BandShiftModelsComponentViewModel ViewModel { get; set; } = default!;

    /// <summary>
    /// Both dialog references are nullable and called through ?., so a click before a dialog is
    /// assigned does nothing.
    /// </summary>
    private PlanningPositionSelectionDialog? PlanningPositionSelectionDialog { get; set; }
    private BandShiftModelEditDialog? BandShiftModelEditDialog { get; set; }

    protected override void OnInitialized()
    {
        // The synchronous Init runs and DataChanged is subscribed before OnInitializedAsync starts
        // the async InitAsync.
        ViewModel.Init();
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, ViewModel.InitAsync);
    }

    private void HandleButtonAddPositionClick()
    {
        PlanningPositionSelectionDialog?.Show((res, idPlanningPosition) =>
        {
            // The position id is read with ! only after a Saved result, where the dialog is
            // expected to supply it.
            if (res != DialogClosedResult.Saved) {
                return;
            }

            AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                async () => await ViewModel.AddPlanningPositionToModelAsync(idPlanningPosition!.Value));
        });
    }

    private void HandleButtonDeletePositionClick()
    {
        // Deleting needs a selected position row; otherwise an info toast asks the user to select
        // a row and nothing is deleted.
        if (!ViewModel.CascadeData.IdBandPlanningUnitPositionSelected.HasValue) {
            AppCommons.ApplicationStateFacade.ShowToastInfo(AppStrings.Alert_SelectARow);
            return;
        }

        var selectedRowData = ViewModel.GetSelectedRowPosition();

        // The confirmation dialog lists the names of what will be deleted, here just the selected
        // position.
        string[] changes = new string[] { selectedRowData.Name };

        AppCommons.GlobalDialogsState.ShowConfirmDelete(changes, async res => 
        {
            if (res)
            {
                // The row is deleted first and the items are then reloaded, so the grid shows the
                // state after the deletion.
                await ViewModel.DeleteSelectedBandPlanningUnitPositionAsync();
                await ViewModel.LoadBandShiftModelItemsAsync();
            }
        });
    }

    private void HandleButtonAddShiftModelClick()
    {
        // The new model is prefilled with the current domain and the selected planning unit, so
        // the edit dialog creates it under that unit.
        var entity = new BandShiftModel2() {
            IdDomain = AppCommons.AppContext.IdDomain,
            IdPlanningUnit = ViewModel.IdSelectedPlanningUnit
        };

        BandShiftModelEditDialog?.Show(entity, (res, model) => 
        {
            if (res != DialogClosedResult.Saved) {
                return;
            }

            ViewModel.UpdateBandShiftModelsListAsync();
        });
    }

    private void HandleButtonDeleteShiftModelClick()
    {
        var selectedBandShiftModel = ViewModel.GetSelectedBandShiftModel();

        // Without a selected model, the click is ignored silently.
        if (selectedBandShiftModel is null) {
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmDelete(new string[] { selectedBandShiftModel.Name }, res =>
        {
            if (res)
            {
                AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
                {
                    await ViewModel.DeleteSelectedBandShiftModelAsync();
                    await ViewModel.LoadBandShiftModelItemsAsync();
                });
            }
        });
    }

    private void HandleButtonRenameShiftModelClick()
    {
        var selectedBandShiftModel = ViewModel.GetSelectedBandShiftModel();

        if (selectedBandShiftModel is null) {
            return;
        }

        // Renaming reuses the edit dialog with the existing model instead of a new entity.
        BandShiftModelEditDialog?.Show(selectedBandShiftModel, (res, model) =>
        {
            if (res != DialogClosedResult.Saved) {
                return;
            }

            ViewModel.UpdateBandShiftModelsListAsync();
        });

    }

    private async Task HandleButtonSaveClick()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () => {
                // Saving is followed by a reload, so the grid shows the persisted items.
                await ViewModel.SaveBandShiftModelItemsAsync();
                await ViewModel.LoadBandShiftModelItemsAsync();
            });
    }

    /// <summary>
    /// Runs on each DataChanged event from the view model so that changes made outside a UI event
    /// are rendered.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        StateHasChanged();
        return Task.CompletedTask;
    }

    private void HandleIdSelectedPlanningUnitChanged(long id)
    {
        // Reselecting the current unit returns early, so the user is not asked about unsaved
        // changes for nothing.
        if (ViewModel.IdSelectedPlanningUnit == id) {
            return;
        }

        if (!ViewModel.CascadeData.HasChanges()) {
            ViewModel.IdSelectedPlanningUnit = id;
            return;
        }

        // The new id is applied only inside the confirm callback, so the old selection stays if
        // the user declines.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => { ViewModel.IdSelectedPlanningUnit = id; });
    }

    private void HandleIdSelectedBandShiftModelChanged(long id)
    {
        if (ViewModel.IdSelectedBandShiftModel == id) {
            return;
        }

        if (!ViewModel.CascadeData.HasChanges()) {
            ViewModel.IdSelectedBandShiftModel = id;
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => { ViewModel.IdSelectedBandShiftModel = id; });
    }

    /// <summary>
    /// Builds a key from the id and a selection flag; for example, id 42 gives "42_1" when selected
    /// and "42_0" otherwise, so a row's key changes whenever its selection changes.
    /// </summary>
    private string GetGroupRowKey(long idBandPlanningUnitPosition)
    {
        string selectionKey = (idBandPlanningUnitPosition == ViewModel.CascadeData.IdBandPlanningUnitPositionSelected) ? "1" : "0";
        return idBandPlanningUnitPosition.ToString() + "_" + selectionKey;
    }
}
