/*
 * Shows a modal for picking one planning position and reports the choice through a callback. Show
 * loads the positions from the shared planning-positions state, replaces the model, stores the
 * callback and makes the dialog visible. The next render then moves focus to the position input
 * once. Confirm closes only when the validator passes. Cancel asks about unsaved changes first if
 * the form was modified. Both paths end in CloseAndNotify, which hides the dialog and then hands
 * the caller the result together with the current selection.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

#pragma warning disable CS8618

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningPositionSelection;

public partial class PlanningPositionSelectionDialog : ComponentBase
{
    private Action<DialogClosedResult, long?>? _closedCallback;
    /// <summary>
    /// Show sets this to false so the next render moves focus. It then stays true, so later
    /// re-renders do not pull focus back.
    /// </summary>
    private bool _defaultFocusSet;

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject] private IdProviderService IdProvider { get; set; } = null!;

    [Inject] private Services.ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Inject] private PlanningPositionsSharedStateService PlanningPositionsState { get; set; } = null!;
    private bool IsVisible { get; set; }

    /// <summary>
    /// Must be assigned before ConfirmDialog or CancelDialog run, because both read its Context.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = null!;
    private PlanningPositionSelectionDialogModel Model { get; set; } = new();

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_defaultFocusSet) return;
        
        _defaultFocusSet = true;
        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("id-planning-position")}");
    }

    private void ConfirmDialog()
    {
        // An invalid form, for example no position chosen, leaves the dialog open and calls
        // nothing.
        if (!Validator.Context.Validate())
            return;

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // Only a modified form triggers the prompt. An untouched form closes at once.
        if (Validator.Context.IsModified())
        {
            // Pregunta a l'usuari si vol perdre els canvis.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                confirmed: () =>  
                    CloseAndNotify(DialogClosedResult.Cancel));
        }
        else
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        // The dialog is hidden before the callback runs. On cancel the current selection is still
        // passed, so it can be non-null.
        _closedCallback?.Invoke(result, Model.IdPlanningPositionSelected);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public async void Show(Action<DialogClosedResult, long?> closedCallback)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();
        
        // The callback and visibility are set only after this load completes, so the dialog never
        // shows with the previous model's list.
        var planningPositions = await PlanningPositionsState.GetEntitiesAsync();
        // A fresh model drops any earlier selection, so each opening starts with nothing selected.
        Model = new(planningPositions.ToValueLabels());

        _closedCallback = closedCallback;

        IsVisible = true;
        StateHasChanged();
    }
}
