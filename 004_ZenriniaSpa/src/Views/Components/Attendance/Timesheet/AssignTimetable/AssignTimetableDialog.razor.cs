/*
 * Shows a dialog where the user picks one timetable in a combo box and then saves, saves and
 * computes, or cancels. Show loads the timetables from shared state, builds a fresh model, stores
 * the close callback and makes the dialog visible. While the dialog is hidden, nothing is
 * rendered. Confirming requires the validator captured during rendering to pass. The dialog then
 * hides and hands the result and the model to the callback. After a render with the focus flag
 * cleared, JS interop moves focus to the combo box by its provided id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Dialog;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.AssignTimetable;

public class AssignTimetableDialog : ComponentBase
{
    #region Injects

    [Inject]
    IdProviderService IdProvider { get; set; } = null!;

    [Inject]
    ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Inject]
    TimetablesSharedStateService TimetablesState { get; set; } = null!; 

    #endregion

    /// <summary>
    /// Empty model so rendering has a non-null model before Show replaces it.
    /// </summary>
    private AssignTimetableDialogModel Model { get; set; } = new(Enumerable.Empty<Timetable2>());
    /// <summary>
    /// Set by Show and invoked when the dialog closes; if it is null, closing only hides the
    /// dialog.
    /// </summary>
    private Func<DialogSaveComputeResult, AssignTimetableDialogModel, Task>? _closeCallback;
    /// <summary>
    /// Keeps focus from being requested on every re-render; only the first render after this is
    /// cleared sets focus.
    /// </summary>
    private bool _defaultFocusSet;

    #region Properties

    private bool IsVisible { get; set; }
    private AsFluentValidator Validator { get; set; } = null!;

    #endregion

    #region Lifecycle events

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;

            // BuildFormContent gives the combo box the same id, so the "#" selector targets that
            // input.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("timetables"), true);
        }
    } 

    #endregion

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Emitting nothing removes the dialog and its form, so the next Show rebuilds them.
        if (!IsVisible)
            return;

        builder.OpenComponent<AsDialogBase>(0);
        builder.AddAttribute(1, "Width", "350px");
        builder.AddAttribute(2, "CssClass", "assign-timetable-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        // Sequence numbers stay fixed per source position and unique across the nested fragments,
        // as Blazor's diffing requires.
        builder.AddAttribute(4, "DialogTitle", (RenderFragment)(title => title.AddContent(5, AppStrings.AssignTimetableDialog_Title)));
        builder.AddAttribute(6, "DialogContent", (RenderFragment)BuildDialogContent);
        builder.CloseComponent();
    }

    private void BuildDialogContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(7);
        builder.AddAttribute(8, "Model", Model);
        builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildFormContent);
        builder.CloseComponent();

        // The buttons sit outside the edit form and call the handlers directly rather than
        // submitting the form.
        builder.OpenComponent<SaveComputeWindowButtons>(25);
        builder.AddAttribute(26, "OnClickSave", EventCallback.Factory.Create(this, () => ConfirmDialog(false)));
        builder.AddAttribute(27, "OnClickSaveAndCompute", EventCallback.Factory.Create(this, () => ConfirmDialog(true)));
        builder.AddAttribute(28, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    private void BuildFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(10);
        // Validator is only assigned once the form has rendered, and ConfirmDialog and
        // CancelDialog dereference it.
        builder.AddComponentReferenceCapture(11, value => Validator = (AsFluentValidator)value);
        builder.CloseComponent();

        builder.OpenElement(13, "fieldset");
        builder.AddAttribute(14, "class", "assign-timetable-dialog__form grid-form");

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "assign-timetable-dialog__timetable");

        builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(17);
        builder.AddAttribute(18, "Id", IdProvider.GetId("timetables"));
        builder.AddAttribute(19, "Data", Model.Timetables);
        builder.AddAttribute(20, "Label", DataStrings.Timetable);
        builder.AddAttribute(21, "Placeholder", AppStrings.Commons_NoTimetable);
        builder.AddAttribute(22, "Value", Model.IdSelectedTimetable);
        // The callback's receiver is this component, so Blazor re-renders it after storing the
        // value and the combo box receives it back as Value.
        builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdSelectedTimetable = value));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    #endregion

    #region Private methods

    private async Task ConfirmDialog(bool compute)
    {
        // On failure the dialog stays open and the callback is not called.
        if (!Validator.Context.Validate())
            return;

        // For example, compute set to true gives SaveAndCompute, and false gives Save.
        var result = compute ? DialogSaveComputeResult.SaveAndCompute : DialogSaveComputeResult.Save;

        await CloseAndNotifyAsync(result);
    }

    private Task CancelDialog()
    {
        Validator.Context.IsModified();

        return CloseAndNotifyAsync(DialogSaveComputeResult.Cancel);
    }

    private async Task CloseAndNotifyAsync(DialogSaveComputeResult result)
    {
        // Hiding first means the dialog is already gone while the callback is awaited, even if the
        // callback throws.
        Hide();

        if (_closeCallback != null)
            await _closeCallback(result, Model);
    }
    #endregion

    #region Public methods

    private void Hide()
    {
        IsVisible = false;

        StateHasChanged();
    }

    public async void Show(Func<DialogSaveComputeResult, AssignTimetableDialogModel, Task>? closeCallback = null!)
    {
        // Cleared so the render after this Show focuses the combo box again.
        _defaultFocusSet = false;

        IdProvider.Reset();

        // Visibility is set only after this await, so the dialog appears once the timetables are
        // loaded.
        var timetables = await TimetablesState.GetEntitiesAsync();

        // A new model drops any earlier selection, and IdSelectedTimetable starts null, so the
        // combo box shows the no-timetable placeholder.
        Model = new AssignTimetableDialogModel(timetables);

        _closeCallback = closeCallback;

        IsVisible = true;

        StateHasChanged();
    }
    
    #endregion
}
