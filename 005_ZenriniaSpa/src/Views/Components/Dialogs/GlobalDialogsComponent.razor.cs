/*
 * Listens to GlobalDialogsStateService and, on every state change, opens each dialog whose visible
 * flag is set, possibly more than one at once. The callbacks are read from the state when each
 * dialog opens.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Spa.Views.Components.Dialogs;

/// <summary>
/// Hosts the dialogs that any part of the application opens through GlobalDialogsStateService:
/// the confirmation, the delete confirmation and the message dialog. Each one is reset in the
/// state when it closes, before the caller's callback runs.
/// </summary>
public sealed partial class GlobalDialogsComponent : ComponentBase, IDisposable
{
    [Inject]
    private GlobalDialogsStateService GlobalDialogsState { get; set; } = null!;

    private ConfirmDialog? ConfirmDialog { get; set; }

    private ConfirmDeleteDialog? ConfirmDeleteDialog { get; set; }

    private MessageDialog? MessageDialog { get; set; }

    protected override void OnInitialized()
    {
        // Subscribed for the component's lifetime; Dispose removes it.
        GlobalDialogsState.StateChanged += HandleGlobalDialogsStateChanged;
    }

    private void HandleGlobalDialogsStateChanged(GlobalDialogsStateService service)
    {
        var state = service.State;

        if (state.ConfirmDialogVisible)
        {
            // Read into locals before the dialog opens, so the caller's callbacks still run
            // whatever ResetConfirm does to the state.
            var confirmed = state.ConfirmedCallback;
            var denied = state.DeniedCallback;

            // While the dialog reference is null, before the first render, the request is not
            // shown and its visible flag stays set.
            ConfirmDialog?.ShowSyncCallback(state.ConfirmDialogMessage, result =>
            {
                GlobalDialogsState.ResetConfirm();

                // True calls the confirmed callback and false the denied one; either may be null.
                if (result)
                    confirmed?.Invoke();
                else
                    denied?.Invoke();
            });
        }

        if (state.ConfirmDeleteDialogVisible)
        {
            var callback = state.DeleteConfirmCallback;

            ConfirmDeleteDialog?.ShowDialog(state.ConfirmDeleteItemNames, result =>
            {
                GlobalDialogsState.ResetConfirmDelete();
                // The delete result is passed on to the caller unchanged.
                callback?.Invoke(result);
            }, state.ConfirmDeleteCustomMessage);
        }

        if (state.MessageDialogVisible)
        {
            var callback = state.MessageDialogCallback;

            MessageDialog?.Show(state.MessageDialogType, state.MessageDialogMessage, state.MessageDialogTitle, () =>
            {
                GlobalDialogsState.ResetMessage();
                callback?.Invoke();
            });
        }
    }

    public void Dispose()
    {
        GlobalDialogsState.StateChanged -= HandleGlobalDialogsStateChanged;
    }
}
