/*
 * Shows a modal form for editing one reclassification schema operation. Show clears the focus flag
 * and resets the id provider, then loads base voices from shared state into a new model that wraps
 * the given item. It then stores the callback and makes the dialog visible. After the next render,
 * focus moves once to the source voice input. Confirm closes the dialog only when validation
 * passes. Both Confirm and Cancel hide the dialog and pass the result, with the model's entity, to
 * the stored callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Computation.Formulas;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemaOperations;

public partial class ReclassificationSchemaOperationEditDialog : ComponentBase
{
    #region Injections

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }

    [Inject]
    private BaseVoicesSharedStateService BaseVoicesState { get; set; }

    #endregion

    #region Fields

    private Action<DialogClosedResult, ReclassificationSchemaOperation2> _closedCallback;
    /// <summary>
    /// Makes focus apply once per opening. Show clears it, and the first render afterwards sets it
    /// again.
    /// </summary>
    private bool _defaultFocusSet;

    #endregion

    #region Properties

    private ReclassificationSchemaOperationEditDialogModel Model { get; set; } = new();
    private bool IsVisible { get; set; } = false;
    private AsFluentValidator Validator { get; set; }
    private static FormulaVariableCategory SupportedVariableCategories { get; }

    #endregion

    #region Public methods

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // OnAfterRender runs after every render, so without this check each re-render would move
        // focus back and select the content again.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // The selector comes from the id provider, which Show resets before the render, so it
            // resolves against the provider's current ids.
            CommonsJs.FocusInputFromBlazor(selector: "#" + IdProvider.GetId("id-voice-source"), selectContent: true);
        }
    }

    /// <summary>
    /// Shows the dialog encapsulating a new or existent entity.
    /// </summary>
    /// <param name="item">Entity to show or edit.</param>
    /// <param name="closedCallback">
    /// Callback to call when closing dialog, to notify closed result.
    /// </param>
    public async void Show(ReclassificationSchemaOperation2 item,
                           Action<DialogClosedResult, ReclassificationSchemaOperation2> closedCallback = null)
    {
        // Both resets happen before the model loads, so the render triggered at the end of Show
        // refocuses the source input.
        _defaultFocusSet = false;
        IdProvider.Reset();
        await LoadModelDataAsync(item);
        // The callback and visibility are set only after the awaited load, so the dialog first
        // appears with the new model already in place.
        _closedCallback = closedCallback;
        IsVisible = true;
        // Show is public and is called from outside this component's own event handling, so it
        // requests the render explicitly.
        StateHasChanged();
    }

    #endregion

    #region Private methods

    private void ConfirmDialog()
    {
        // If any rule fails, the dialog stays open and the callback does not run.
        if (!Validator.Context.Validate())
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        CloseAndNotify(DialogClosedResult.Cancel);
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        // The callback gets the same instance that was passed to Show, because the model stores
        // the reference without copying. This happens for both Saved and Cancel.
        _closedCallback?.Invoke(result, this.Model.ReclassificationSchemaOperation);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    #region Data loading

    private async Task LoadModelDataAsync(ReclassificationSchemaOperation2 item)
    {
        // Voices are fetched again on every opening and turned into value/label pairs for
        // selection.
        var voices = await BaseVoicesState.GetEntitiesAsync();
        // The whole model is replaced, so nothing from a previous opening carries over.
        this.Model = new ReclassificationSchemaOperationEditDialogModel(item)
        {
            BaseVoices = voices.ToValueLabels(),
        };
    }

    #endregion

    #endregion
}
