/*
 * Drives a modal dialog that edits one clocking terminal. Show clears the focus flag, resets the
 * id provider, loads the clocking causals as value-label options, wraps the given entity in a new
 * model, stores the closing callback and makes the dialog visible. Confirming validates, then
 * saves through the terminals shared state, and closes only if the save returned no exception.
 * Cancelling closes at once when nothing was modified, otherwise it asks first. Both close paths
 * go through CloseAndNotify, which hides the dialog and passes the result and the entity to the
 * callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Companies.Dialogs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Companies.ClockingTerminals;

public partial class ClockingTerminalEditDialog: ComponentBase
{
    private Action<DialogClosedResult, ClockingTerminal2>? _closedCallback;
    private bool _defaultFocusSet;
    
    [Inject]
    private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = null!;

    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = null!;
    
    [Inject]
    private ClockingTerminalsSharedStateService ClockingTerminalsState { get; set; } = null!;
    
    [Inject]
    private ClockingCausalsSharedStateService ClockingCausalsState { get; set; } = null!;

    [Inject]
    private GlobalDialogsStateService GlobalDialogsState { get; set; } = null!;


    private ClockingTerminalEditDialogModel Model { get; set; } = new(new ClockingTerminal2());

    private IEnumerable<LongValueLabel> ClockingCausals { get; set; } = Array.Empty<LongValueLabel>();
    
    private bool IsVisible { get; set; }

    private AsFluentValidator? Validator { get; set; }



    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // The flag starts false and Show clears it again, so focus moves to the "code" input once,
        // on the first render after that; later renders return here.
        if(_defaultFocusSet)
        {
            return;
        }
        _defaultFocusSet = true;
        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}", true);
    }

    /// <summary>
    /// Confirma el diálogo guardando la entidad, si no hubo errores.
    /// Utilizado cuando se acepta el diálogo guardando.
    /// </summary>
    private async void ConfirmDialog()
    {
        if(!await Validator!.ValidateAsync())
        {
            return;
        }

        // Failures come back as a returned exception instead of being thrown, so a non-null value
        // means the save failed and the dialog stays open with the user's edits.
        Exception? exception = await ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () => { await ClockingTerminalsState.SaveEntityAsync(Model.ClockingTerminal); });
        if(exception != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An unmodified validation context means there is nothing to lose, so the dialog closes
        // without a prompt.
        if(!Validator!.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }
            
        // The close action runs only if the user confirms discarding; null is passed as the second
        // argument.
        GlobalDialogsState.ShowConfirmUnsavedChanges(
            () => { CloseAndNotify(DialogClosedResult.Cancel); }, null);
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        // The dialog is hidden before the callback runs; no callback is called when Show was given
        // none.
        _closedCallback?.Invoke(result, Model.ClockingTerminal);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public async void Show(ClockingTerminal2 clockingTerminal, Action<DialogClosedResult, ClockingTerminal2>? closedCallback = null)
    {
        // Clearing the flag makes OnAfterRender focus the code input again for this new session.
        _defaultFocusSet = false;
        IdProvider.Reset();

        IReadOnlyList<ClockingCausal2> clockingCausals =
            await ClockingCausalsState.GetEntitiesAsync();
        // The causal options are filled before the model is replaced and the dialog shown, so the
        // first visible render already has them.
        ClockingCausals = clockingCausals.ToValueLabels();
        
        Model = new ClockingTerminalEditDialogModel(clockingTerminal);
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
}
