/*
 * Drives a modal editor for a band shift model profile and its ordered items. Show resets the
 * focus and id state, loads the profile's items (or another profile's items when copying), loads
 * the planning units, snapshots the items and then makes the dialog visible. ConfirmDialog
 * validates, renumbers the items and saves them through the shared state service inside the
 * application busy-and-catch wrapper. CancelDialog compares the snapshot and the validator's
 * modified flag to decide whether to ask before discarding. Both paths end in CloseAndNotify,
 * which hands the outcome and the profile to the callback stored by Show.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Util;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftModelProfile;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfileItems;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfiles;

public partial class BandShiftModelProfileEditDialog {
    /// <summary>
    /// Starts as an empty placeholder so the markup can render before Show replaces it through
    /// LoadModelDataAsync.
    /// </summary>
    private BandShiftModelProfileEditDialogModel Model { get; set; } = new();

    /// <summary>
    /// Snapshot of the items as loaded; CancelDialog compares the current item list against it.
    /// </summary>
    private IEnumerable<BandShiftModelProfileItem2> _originalBandShiftModelProfileItems = Enumerable.Empty<BandShiftModelProfileItem2>();

    protected override void OnAfterRender(bool firstRender) {
        base.OnAfterRender(firstRender);

        // The flag is cleared in Show, so only the first render after each Show moves focus to the
        // name input; later renders leave focus where the user put it.
        if (!_defaultFocusSet) {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"));
        }
    }

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private BandShiftModelProfilesSharedStateService BandShiftModelProfilesState { get; set; } = null!;
    [Inject] private IBandShiftModelProfileRpc BandShiftModelProfileRpc { get; set; } = null!;
    [Inject] private PlanningUnitsSharedStateService PlanningUnitsState { get; set; } = null!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;

    private Action<DialogClosedResult, BandShiftModelProfile2?>? _closedCallback;

    private bool IsVisible { get; set; }
    private bool _defaultFocusSet;

    private AsFluentValidator Validator { get; set; } = null!;

    private void HandleIdPlanningUnitValueChanged(long idPlanningUnit) {
        // Reselecting the same planning unit returns early and keeps the items; any other unit
        // empties the item list.
        if (Model.BandShiftModelProfile.IdPlanningUnit == idPlanningUnit) {
            return;
        }

        Model.BandShiftModelProfile.IdPlanningUnit = idPlanningUnit;
        Model.BandShiftModelProfileItems = Enumerable.Empty<BandShiftModelProfileItem2>();
    }

    private async void ConfirmDialog() {
        // A failed validation leaves the dialog open with its messages and saves nothing.
        if (!await Validator.ValidateAsync()) {
            return;
        }

        var result = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
            async () => {
                // Renumbering runs just before the save, so the saved items carry indices 1 to n.
                CorrectOrdering();

                await BandShiftModelProfilesState.SaveEntityAsync(Model.BandShiftModelProfile, Model.BandShiftModelProfileItems);
            }
        );

        // A non-null result from the wrapper is treated as a failure: the dialog stays open and no
        // callback fires.
        if (result != null) {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog() {
        var updateOperations = UtilModel.DetectCollectionUpdateOperations(_originalBandShiftModelProfileItems, Model.BandShiftModelProfileItems);

        // The dialog closes at once only when neither the item collection nor the validated fields
        // changed; otherwise the close waits for the user's confirmation.
        if (!updateOperations.HasChanges && !Validator.Context.IsModified()) {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => { CloseAndNotify(DialogClosedResult.Cancel); });
    }

    /// <summary>
    /// Sorts by the current ItemIndex and rewrites the indices as contiguous values starting at 1,
    /// in place on the same item objects. For example, indices 3, 7, 5 become 1, 3, 2. Gaps and
    /// duplicates disappear, and because OrderBy is stable, items with equal indices keep their
    /// list order.
    /// </summary>
    private void CorrectOrdering() {
        BandShiftModelProfileItem2[] orderedItems = Model.BandShiftModelProfileItems
            .OrderBy(o => o.ItemIndex)
            .ToArray();

        int index = 1;

        foreach (BandShiftModelProfileItem2 o in orderedItems) {
            o.ItemIndex = index;
            index++;
        }
    }

    private void Hide() {
        IsVisible = false;
        StateHasChanged();
    }

    private void CloseAndNotify(DialogClosedResult result) {
        // The dialog hides before the callback runs; on Cancel the callback still receives the
        // edited profile object.
        Hide();

        _closedCallback?.Invoke(result, Model.BandShiftModelProfile);
    }

    private async Task LoadModelDataAsync(BandShiftModelProfile2 bandShiftModelProfile, long? idCopyFromBandShiftModelProfile) {
        var profileItems = Enumerable.Empty<BandShiftModelProfileItem2>();

        // A positive Id loads the profile's own items. Otherwise, a copy source supplies items
        // whose Id and IdBandShiftModelProfile are reset to 0 so they no longer point at the
        // source profile. With neither, the list stays empty.
        if (bandShiftModelProfile.Id > 0) {
            profileItems = await BandShiftModelProfileRpc.GetBandShiftModelProfileItemsAsync(bandShiftModelProfile.Id);
        }
        else if (idCopyFromBandShiftModelProfile.HasValue) {
            profileItems = await BandShiftModelProfileRpc.GetBandShiftModelProfileItemsAsync(idCopyFromBandShiftModelProfile.Value);

            foreach (BandShiftModelProfileItem2 item in profileItems) {
                item.Id = 0;
                item.IdBandShiftModelProfile = 0;
            }
        }

        IReadOnlyList<PlanningUnit2> planningUnits = await PlanningUnitsState.GetEntitiesAsync();

        // The snapshot is taken from the same loaded items that seed the model, before any edits.
        _originalBandShiftModelProfileItems = profileItems.ShallowCopyCollection();

        Model = new BandShiftModelProfileEditDialogModel(bandShiftModelProfile, profileItems) {
            PlanningUnits = planningUnits.ToValueLabels()
        };
    }

    public async void Show(BandShiftModelProfile2 bandShiftModelProfile, long? idCopyFromBandShiftModelProfile, Action<DialogClosedResult, BandShiftModelProfile2?>? closedCallback = null) {
        // Focus and id state are reset before loading, and the callback and visibility are set
        // only after loading, so the dialog appears already populated.
        _defaultFocusSet = false;
        IdProvider.Reset();

        await LoadModelDataAsync(bandShiftModelProfile, idCopyFromBandShiftModelProfile);

        _closedCallback = closedCallback;
        IsVisible = true;

        StateHasChanged();
    }
}
