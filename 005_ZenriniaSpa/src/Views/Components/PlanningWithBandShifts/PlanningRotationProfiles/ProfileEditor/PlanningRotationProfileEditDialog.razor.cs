/*
 * Shows a dialog that creates, copies or edits a rotation profile together with its periods. Show
 * resets focus and input ids, loads the periods through the RPC, stores the close callback and
 * then makes the dialog visible. ConfirmDialog validates, saves the profile and periods through
 * the shared state service, and closes with Saved only when no error came back. CancelDialog
 * closes at once when nothing changed and otherwise asks the user to confirm. Every close hides
 * the dialog before passing the result and the profile to the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Util;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlanningRotationProfile;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Telerik.Blazor.Components;
using Gallerio.Zenrinia.Data;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.ProfileEditor;

public partial class PlanningRotationProfileEditDialog
{
    /// <summary>
    /// Gives periods copied from another profile fresh Ids, so none of them keeps an Id from the
    /// source profile.
    /// </summary>
    private readonly TemporaryIdProvider _temporaryIdProvider = new(-1000);
    private PlanningRotationProfileEditDialogModel Model { get; set; } = new PlanningRotationProfileEditDialogModel();

    private System.Action<DialogClosedResult, PlanningRotationProfile2>? _closedCallback;
    /// <summary>
    /// Baseline taken at load time; CancelDialog compares the current periods against it.
    /// </summary>
    private IEnumerable<PlanningRotationPeriod2> _originalPlanningRotationPeriods = Enumerable.Empty<PlanningRotationPeriod2>();
    /// <summary>
    /// Cleared by Show, so the first render after opening focuses the name input once and later
    /// renders leave the focus alone.
    /// </summary>
    private bool _defaultFocusSet;

    #region Injected Services
    [Inject] private IAppCommonsService AppCommons { get; set; } = default!;
    [Inject] private IdProviderService IdProvider { get; set; } = default!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = default!;
    [Inject] private IPlanningRotationProfileRpc PlanningRotationProfileRpc { get; set; } = default!;
    [Inject] private PlanningRotationProfilesSharedStateService PlanningRotationProfilesState { get; set; } = default!;
    #endregion

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; } = default!;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_defaultFocusSet)
        {
            return;
        }
        _defaultFocusSet = true;

        // Set default focus
        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}");
    }

    private async void ConfirmDialog()
    {
        // Invalid input keeps the dialog open, and nothing is saved.
        if (await Validator.ValidateAsync() == false)
        {
            return;
        }

        var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            await PlanningRotationProfilesState.SaveEntityAsync(Model.PlanningRotationProfile, Model.PlanningRotationPeriods);
        });

        // A non-null error means the save did not complete; the dialog stays open, so the user can
        // retry, and the callback is not called.
        if (error != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // Compare periods to see if any changes have been done on them
        var comparePeriods = UtilModel.DetectCollectionUpdateOperations(_originalPlanningRotationPeriods, Model.PlanningRotationPeriods);
        // The dialog closes without a prompt only when both the period collection and the
        // validator's edit context are unchanged.
        if (comparePeriods.HasChanges == false && Validator.Context.IsModified() == false)
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        // The dialog closes only if the user confirms discarding the changes; otherwise it stays
        // open with its edits.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
          {
              CloseAndNotify(DialogClosedResult.Cancel);
          });
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // The dialog is hidden before the callback runs, so the caller receives the result with
        // the dialog already closed.
        Hide();

        _closedCallback?.Invoke(result, Model.PlanningRotationProfile);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    private async Task LoadModelDataAsync(PlanningRotationProfile2 planningRotationProfile, long? idCopyFromPlanningRotationProfile)
    {
        IEnumerable<PlanningRotationPeriod2> planningRotationPeriods = Enumerable.Empty<PlanningRotationPeriod2>();
        // An Id above zero marks a stored profile, whose periods are loaded ordered by Priority;
        // otherwise the periods come from the copy source, or the list stays empty for a new
        // profile.
        if (planningRotationProfile.Id > 0)
        {
            // Existent PlanningRotationProfile, get from DB
            planningRotationPeriods = (await PlanningRotationProfileRpc.GetPlanningRotationPeriodsAsync(planningRotationProfile.Id)).OrderBy(p => p.Priority).ToArray();
        }
        else if (idCopyFromPlanningRotationProfile.HasValue)
        {
            // Copy from other, get from DB but removing ids
            planningRotationPeriods = await PlanningRotationProfileRpc.GetPlanningRotationPeriodsAsync(idCopyFromPlanningRotationProfile.Value);
            foreach (var rule in planningRotationPeriods)
            {
                rule.Id = _temporaryIdProvider.GetNextId(); // Create new temporary Id
                // A copied period belongs to no profile until the new profile's Id is known.
                rule.IdPlanningRotationProfile = 0; // Changed later when Id is known
            }
        }

        // Store for checking later if there have been made any changes
        _originalPlanningRotationPeriods = planningRotationPeriods.ShallowCopyCollection();

        Model = new PlanningRotationProfileEditDialogModel(planningRotationProfile, planningRotationPeriods);
    }

    public async void Show(PlanningRotationProfile2 planningRotationProfile, long? idCopyFromPlanningRotationProfile, System.Action<DialogClosedResult, PlanningRotationProfile2>? closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await LoadModelDataAsync(planningRotationProfile, idCopyFromPlanningRotationProfile);
        });

        // Stored only after loading finishes, just before the dialog becomes visible.
        _closedCallback = closedCallback;

        IsVisible = true;
        StateHasChanged();
    }
}
