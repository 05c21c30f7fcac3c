/*
 * Modal editor for one variable. Show swaps in a new model for the given variable, clears ids and
 * the focus flag and shows the window, after which OnAfterRender focuses the name box once. Saving
 * needs a valid model and goes through the variables shared state under the processing wait; a
 * failed save returns early. Cancelling asks about unsaved changes only when the validator saw
 * edits, and every close goes through CloseAndNotify to the caller's callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Application.Variables;

/// <summary>
/// Edits one variable in a modal window and saves it through the shared variables state.
/// </summary>
public partial class VariableEditDialog : ComponentBase
{
    [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = default!;
    [Inject] private IdProviderService IdProvider { get; set; } = default!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = default!;
    [Inject] private VariablesSharedStateService VariablesState { get; set; } = default!;
    [Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; } = default!;

    private VariableEditDialogModel Model { get; set; } = new(new Variable2());

    /// <summary>
    /// Replaced on each Show; null means nobody is told when the dialog closes.
    /// </summary>
    private Action<DialogClosedResult, Variable2>? _closedCallback;

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; } = default!;

    /// <summary>
    /// Guards the focus call so later re-renders while the dialog is open do not move the focus
    /// again.
    /// </summary>
    private bool _defaultFocusSet;

    /// <summary>
    /// Focus is set once per Show, on the name box.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (IsVisible && !_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
        }
    }

    private async void ConfirmDialog()
    {
        // Validation failure keeps the dialog open and skips the save.
        if (!await Validator.ValidateAsync())
        {
            return;
        }

        var variable = Model.Variable;
        // On failure the dialog stays open with the user's input.
        var error = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            variable = await VariablesState.SaveEntityAsync(variable);
        });
        if (error != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // No tracked modifications, so the cancel closes straight away.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        // The close is deferred to the confirmation's callback and only happens if the user
        // accepts losing the edits.
        GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // The window is hidden before the caller's callback sees the result.
        Hide();
        _closedCallback?.Invoke(result, Model.Variable);
    }

    /// <summary>
    /// Shows the dialog with the variable to edit; the callback runs when it closes.
    /// </summary>
    public void Show(Variable2 variable, Action<DialogClosedResult, Variable2>? closedCallback = null)
    {
        _defaultFocusSet = false;
        // Ids are reset before each opening; OnAfterRender builds its focus selector from them.
        IdProvider.Reset();
        Model = new VariableEditDialogModel(variable);
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }
}
