/*
 * Runs a modal edit dialog for an access configuration. Show builds a fresh model from the given
 * entity, clears the focus flag and id state, and makes the dialog visible, and the first render
 * afterwards focuses the description input. Confirm validates and then saves through the shared
 * state service inside the application's processing wrapper. Cancel asks before discarding when
 * the validation context reports changes. Both paths hide the dialog and pass the result and the
 * model's entity to the callback stored by Show.
 */
using System;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessConfigurations;

/// <summary>
/// Modal dialog for editing <see cref="AccessConfiguration2"/>.
/// </summary>
public partial class AccessConfigurationEditDialog : ComponentBase
{
    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private IdProviderService IdProvider { get; set; }
    [Inject] private ICommonsJsInterop CommonsJs { get; set; }
    [Inject] private AccessConfigurationsSharedStateService AccessConfigurationsState { get; set; }

    private bool IsVisible { get; set; }
    private AsFluentValidator Validator { get; set; }
    private AccessConfigurationEditDialogModel Model { get; set; } = new AccessConfigurationEditDialogModel();
    private Action<DialogClosedResult, AccessConfiguration2> _closedCallback;
    private bool _defaultFocusSet;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        // The flag limits focusing to one time per Show rather than on every re-render, and Show
        // clears it so the next opening focuses again.
        if (_defaultFocusSet) return;

        _defaultFocusSet = true;
        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("description")}", true);
    }

    private async void ConfirmDialog()
    {
        var isValid = await Validator.ValidateAsync();
        if (!isValid) return;

        var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
            async () => { await AccessConfigurationsState.SaveEntityAsync(Model.AccessConfiguration); }, null);

        // A non-null error means the save failed, so the dialog stays open and keeps the user's
        // edits.
        if (error != null) return;

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        // Closing runs only from the confirmation callback, so declining leaves the dialog open.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel), null);
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        _closedCallback?.Invoke(result, Model.AccessConfiguration);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// Shows the edit dialog.
    /// </summary>
    /// <param name="clockingTerminal">AccessConfiguration</param>
    /// <param name="closedCallback">Callback invoked when dialog is closed.</param>
    public void Show(AccessConfiguration2 clockingTerminal,
        Action<DialogClosedResult, AccessConfiguration2> closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();
        Model = new AccessConfigurationEditDialogModel(clockingTerminal);
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
}
