/*
 * Shows a modal window for adding or editing one overtime rounding interval, with the render tree
 * built by hand instead of in markup. The parent calls Show with the entity and an optional
 * callback. Show resets per-opening state, wraps the entity in a fresh model and makes the window
 * visible. The form's editors write their changes straight into that wrapped entity. OK validates
 * the form before closing, and Cancel closes at once or only after the user confirms losing
 * changes. Closing hides the window and then hands the result and the same entity instance back
 * through the callback.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.OvertimeRoundingIntervals;

public class OvertimeRoundingIntervalEditDialog : ComponentBase
{
    #region =============== [Injections]

    [Inject] private IAppCommonsService AppCommons { get; set; }
    /// <summary>
    /// Element ids come from this provider in both RenderForm and OnAfterRender, and Show resets it
    /// before the next render.
    /// </summary>
    [Inject] private IdProviderService IdProvider { get; set; }
    [Inject] private ICommonsJsInterop CommonsJs { get; set; }

    #endregion

    #region =============== [Fields] =============================================

    /// <summary>
    /// Gates the whole render tree, so a hidden dialog renders nothing at all.
    /// </summary>
    private bool IsVisible { get; set; }
    private OvertimeRoundingIntervalEditDialogModel Model { get; set; } = new();
    /// <summary>
    /// Replaced on every Show; it may be null, which is why CloseAndNotify invokes it with a
    /// null-conditional call.
    /// </summary>
    private Action<DialogClosedResult, OvertimeRoundingInterval2> _closedCallback = null;
    /// <summary>
    /// Filled by the component reference capture in RenderForm, so it is null until the form has
    /// rendered once; ConfirmDialog and CancelDialog dereference it.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = null;
    /// <summary>
    /// Limits the JS focus call to one per opening; Show clears it again.
    /// </summary>
    private bool _defaultFocusSet = false;

    #endregion

    #region ==================== [Methods] =======================================

    /// <summary>
    /// If the first render happens while the dialog is hidden, the flag is still set; Show clears
    /// it, so the render after Show is the one that focuses the input.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        //Show focus on 1st. control.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;

            // The id key "begin-interval" is the same one given to the begin time picker in
            // RenderForm, so the "#id" selector points at that input.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("begin-interval")}", true);
        }
    }

    #endregion

    #region ==================== [Rendering] =====================================

    /// <summary>
    /// Title and Content go to the window as delegates, so the window renders them against the
    /// current Model on each render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (IsVisible)
        {
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-overtime-rounding-interval-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "Title", (RenderFragment)RenderTitle);
            builder.AddAttribute(7, "Content", (RenderFragment)RenderContent);
            builder.CloseComponent();
        }
    }

    private void RenderTitle(RenderTreeBuilder builder)
    {
        // A new entity (Id zero or negative) gets the fixed "new" title; otherwise the Id is
        // shown, e.g. Id 42 gives the label followed by " - [ID 42]".
        if (Model.IsNewEntity)
        {
            builder.AddContent(5, MainStrings.OvertimeRoundingIntervalEditDialog_TitleNew);
            return;
        }

        builder.AddContent(6, HtmlHelper.ToHtml(new string[]
        {
            DataStrings.OvertimeRoundingInterval, " - [ID ", Model.OvertimeRoundingInterval.Id.ToString(), "]"
        }));
    }

    private void RenderContent(RenderTreeBuilder builder)
    {
        // The buttons sit outside the edit form, so OK does not submit it; ConfirmDialog validates
        // through the captured Validator instead.
        builder.OpenComponent<AsEditForm>(8);
        builder.AddAttribute(9, "Model", Model);
        builder.AddAttribute(10, "ChildContent", (RenderFragment)RenderForm);
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(83);
        builder.AddAttribute(84, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(85, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    private void RenderForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(11);
        // The cast is needed because reference capture hands over an object.
        builder.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
        builder.CloseComponent();

        builder.OpenElement(14, "fieldset");
        builder.AddAttribute(15, "class", "as-overtime-rounding-interval-edit-dialog__form grid-form");

        //Begin of the interval
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "as-overtime-rounding-interval-edit-dialog__begin-interval");
        builder.OpenComponent<AsTimePicker<DateTime>>(18);
        builder.AddAttribute(19, "Id", IdProvider.GetId("begin-interval"));
        builder.AddAttribute(20, "Label", DataStrings.OvertimeRoundingIntervals_BeginInterval);
        // Validate points at the entity property, while Value and ValueChanged go through the
        // model's converting wrapper.
        builder.AddAttribute(21, "Validate", (Expression<Func<DateTime>>)(() => Model.OvertimeRoundingInterval.BeginInterval));
        builder.AddAttribute(22, "Value", Model.BeginIntervalValue);
        // The model setter keeps only the time of day, so whatever date the picker carries is
        // discarded.
        builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.BeginIntervalValue = value));
        builder.CloseComponent();
        builder.CloseElement();

        //End of the interval
        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "as-overtime-rounding-interval-edit-dialog__end-interval");
        builder.OpenComponent<AsTimePicker<DateTime>>(27);
        builder.AddAttribute(28, "Id", IdProvider.GetId("end-interval"));
        builder.AddAttribute(29, "Label", DataStrings.OvertimeRoundingIntervals_EndInterval);
        builder.AddAttribute(30, "Validate", (Expression<Func<DateTime>>)(() => Model.OvertimeRoundingInterval.EndInterval));
        builder.AddAttribute(31, "Value", Model.EndIntervalValue);
        builder.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.EndIntervalValue = value));
        builder.CloseComponent();
        builder.CloseElement();

        //Rounding type
        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "as-overtime-rounding-interval-edit-dialog__rounding-type");
        // The list items come from the model's translated enum labels, and the selected value
        // binds directly to the entity's RoundingType.
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<ClockingRoundingType2>, ClockingRoundingType2>>(36);
        builder.AddAttribute(37, "Id", IdProvider.GetId("rounding-type"));
        builder.AddAttribute(38, "Data", Model.RoundingTypes);
        builder.AddAttribute(39, "Label", DataStrings.ClockingRoundingIntervals_RoundingType);
        builder.AddAttribute(40, "Validate", (Expression<Func<ClockingRoundingType2>>)(() => Model.OvertimeRoundingInterval.RoundingType));
        builder.AddAttribute(41, "Value", Model.OvertimeRoundingInterval.RoundingType);
        // Changing the type re-renders this component, which re-evaluates the IsEnabled rule of
        // the time-to-be-assigned input below.
        builder.AddAttribute(42, "ValueChanged", EventCallback.Factory.Create<ClockingRoundingType2>(this, value => Model.OvertimeRoundingInterval.RoundingType = value));
        builder.CloseComponent();
        builder.CloseElement();

        //Rounding interval
        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "as-overtime-rounding-interval-edit-dialog__rounding-interval");
        // Value and ValueChanged bind directly to the entity's int with no conversion; the same
        // holds for Tolerance.
        builder.OpenComponent<AsNumericTextBox<int>>(46);
        builder.AddAttribute(47, "Id", IdProvider.GetId("rounding-interval"));
        builder.AddAttribute(48, "Label", DataStrings.OvertimeRoundingIntervals_RoundingInterval);
        builder.AddAttribute(49, "Validate", (Expression<Func<int>>)(() => Model.OvertimeRoundingInterval.RoundingInterval));
        builder.AddAttribute(50, "Width", "80px");
        builder.AddAttribute(51, "Value", Model.OvertimeRoundingInterval.RoundingInterval);
        builder.AddAttribute(52, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.OvertimeRoundingInterval.RoundingInterval = value));
        builder.CloseComponent();
        builder.CloseElement();

        //Tolerance
        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "as-overtime-rounding-interval-edit-dialog__tolerance");
        builder.OpenComponent<AsNumericTextBox<int>>(56);
        builder.AddAttribute(57, "Id", IdProvider.GetId("tolerance"));
        builder.AddAttribute(58, "Label", DataStrings.OvertimeRoundingIntervals_Tolerance);
        builder.AddAttribute(59, "Validate", (Expression<Func<int>>)(() => Model.OvertimeRoundingInterval.Tolerance));
        builder.AddAttribute(60, "Width", "80px");
        builder.AddAttribute(61, "Value", Model.OvertimeRoundingInterval.Tolerance);
        builder.AddAttribute(62, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.OvertimeRoundingInterval.Tolerance = value));
        builder.CloseComponent();
        builder.CloseElement();

        //Time to be assigned
        builder.OpenElement(64, "div");
        builder.AddAttribute(65, "class", "as-overtime-rounding-interval-edit-dialog__time-to-be-assigned");
        builder.OpenComponent<AsDayTimeInput>(66);
        builder.AddAttribute(67, "Id", IdProvider.GetId("time-to-be-assigned"));
        // Only the AssignTime rounding type enables this input; for other types it stays visible
        // but disabled.
        builder.AddAttribute(68, "IsEnabled", Model.OvertimeRoundingInterval.RoundingType == ClockingRoundingType2.AssignTime);
        builder.AddAttribute(69, "Label", DataStrings.OvertimeRoundingIntervals_TimeToBeAssigned);
        // Unlike the other fields, Validate targets the model's minutes property rather than the
        // entity's DateTime property.
        builder.AddAttribute(70, "Validate", (Expression<Func<int>>)(() => Model.TimeToBeAssignedValue));
        builder.AddAttribute(71, "Minutes", Model.TimeToBeAssignedValue);
        // The minutes go through the model setter, which turns them back into the entity's
        // DateTime form.
        builder.AddAttribute(72, "MinutesChanged", EventCallback.Factory.Create<int>(this, value => Model.TimeToBeAssignedValue = value));
        builder.CloseComponent();
        builder.CloseElement();

        //Round by single interval
        builder.OpenElement(74, "div");
        builder.AddAttribute(75, "class", "as-overtime-rounding-interval-edit-dialog__round-by-single-interval");
        builder.OpenComponent<AsCheckBox>(76);
        builder.AddAttribute(77, "Id", IdProvider.GetId("round-by-single-interval"));
        builder.AddAttribute(78, "Label", DataStrings.OvertimeRoundingIntervals_RoundBySingleInterval);
        builder.AddAttribute(79, "Validate", (Expression<Func<bool>>)(() => Model.OvertimeRoundingInterval.RoundBySingleInterval));
        builder.AddAttribute(80, "Value", Model.OvertimeRoundingInterval.RoundBySingleInterval);
        builder.AddAttribute(81, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.OvertimeRoundingInterval.RoundBySingleInterval = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    #endregion

    #region ==================== [Event handling] ================================

    /// <summary>
    /// If validation fails the dialog stays open and nothing is reported to the parent.
    /// </summary>
    private void ConfirmDialog()
    {
        //Validate the whole form.
        if (!Validator.Context.Validate())
            return;

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An untouched form closes straight away, with no confirmation prompt.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        //We do not want to cancel (and lose data) until user confirm
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            // Closing happens only inside the confirmation callback, so the dialog stays open
            // until the user accepts losing the changes.
            CloseAndNotify(DialogClosedResult.Cancel);
        }, null);
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hiding comes before the callback, so the dialog is already hidden when the parent reacts
        // to the result.
        Hide();
        // The entity passed back is the same instance given to Show, and it has already been
        // changed by any edits.
        _closedCallback?.Invoke(result, Model.OvertimeRoundingInterval);
    }

    #endregion

    #region =============== [Public methods] =================================

    // This method will be called from the father container.
    public void Show(
        OvertimeRoundingInterval2 overtimeRoundingInterval,
        Action<DialogClosedResult, OvertimeRoundingInterval2> closedCallback = null)
    {
        // Clearing the flag makes the next render after Show focus the begin-interval input again.
        _defaultFocusSet = false;
        // Reset runs before the new render, because RenderForm and OnAfterRender both ask the
        // provider for ids afterwards.
        IdProvider.Reset();

        //Container have assigned the data to be edited/added
        Model = new(overtimeRoundingInterval);

        // A null callback means this opening reports nothing back to the parent.
        _closedCallback = closedCallback;
        IsVisible = true;

        //NOTE
        //Autofocus is not working in combobox editors. Used js to handle that.
        StateHasChanged();
    }

    private void Hide()
    {
        // The following re-render produces an empty tree, so the window and form are removed and
        // rebuilt on the next Show.
        IsVisible = false;

        //This component can become visible again and different content
        StateHasChanged();
    }

    #endregion
}
