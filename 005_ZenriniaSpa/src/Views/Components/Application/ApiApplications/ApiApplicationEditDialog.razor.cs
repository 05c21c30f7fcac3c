/*
 * Modal editor for one API application. Show builds a fresh model from the given entity, resets
 * element ids and the focus flag, and makes the dialog visible; the first render afterwards
 * focuses the name box. Confirm validates, then saves through the api-applications shared state
 * under the processing wait. Cancel closes at once, or after the unsaved-changes prompt. Both
 * paths end in CloseAndNotify, which hides the dialog before handing the close reason and the
 * model's application to the callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Model.Application.Dialogs;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Application.ApiApplications;

/// <summary>
/// Edits one API application in a modal window and saves it through the shared api-applications state.
/// </summary>
public partial class ApiApplicationEditDialog : ComponentBase
{
    [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = default!;
    [Inject] private IdProviderService IdProvider { get; set; } = default!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = default!;
    [Inject] private ApiApplicationsSharedStateService ApiApplicationsState { get; set; } = default!;
    [Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; } = default!;

    private ApiApplicationEditDialogModel Model { get; set; } = new(new ApiApplication2());

    /// <summary>
    /// Set by each Show and invoked by CloseAndNotify with the close reason and the edited
    /// application.
    /// </summary>
    private Action<DialogClosedResult, ApiApplication2>? _closedCallback;

    private bool IsVisible { get; set; }

    private IEnumerable<TypedValueLabelItem<ApiApplicationType2>> ApplicationTypes { get; } =
        UtilAppLocalization.GetEnumTranslationLabels<ApiApplicationType2>();

    private AsFluentValidator Validator { get; set; } = default!;

    /// <summary>
    /// Cleared by Show and set by OnAfterRender, so focusing happens on the first render after
    /// opening and not on every re-render.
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
            // The selector is built from the id IdProvider gives for "name"; Show resets the
            // provider before each opening.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
        }
    }

    private async void ConfirmDialog()
    {
        // An invalid model stops here: nothing is saved and the dialog stays open.
        if (!await Validator.ValidateAsync())
        {
            return;
        }

        var apiApplication = Model.ApiApplication;
        // On failure the dialog stays open with the user's input.
        var error = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            apiApplication = await ApiApplicationsState.SaveEntityAsync(apiApplication);
        });
        if (error != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // When the validator's context records no edits there is nothing to lose, so the dialog
        // closes without asking.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        // Otherwise the close runs only if the user confirms discarding the changes; declining
        // leaves the dialog open as it was.
        GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hiding first means the dialog is already closed when the callback runs.
        Hide();
        _closedCallback?.Invoke(result, Model.ApiApplication);
    }

    /// <summary>
    /// Shows the dialog with the API application to edit; the callback runs when it closes.
    /// </summary>
    public void Show(ApiApplication2 apiApplication, Action<DialogClosedResult, ApiApplication2>? closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();
        Model = new ApiApplicationEditDialogModel(apiApplication);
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
