/*
 * Implements a modal dialog, built in code rather than markup, that edits one day interval,
 * together with its model and a FluentValidation rule set. Show loads the daily band causals,
 * wraps the given interval in a new model, stores the close callback and makes the window visible.
 * While visible, the render tree holds a window with two time pickers, a causal drop-down and a
 * priority box, and each of them writes straight into the model's interval. OK closes only when
 * the validator context passes. Cancel closes at once, or after an unsaved-changes confirmation
 * when the context reports edits. Both paths hide the window and then hand the result and the
 * interval to the callback.
 */
using Zenrinia.Spa.Views.Bases.Controls;
#nullable disable
namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.DayIntervals;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Extensions;
using FluentValidation;
using Helpers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Resources;
using Services.Application;
using State.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Util;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Services;

/// <summary>
/// DayInterval edit dialog
/// </summary>
public class DayIntervalEditDialog : ComponentBase
{
    /// <summary>
    /// Set by Show and called by CloseAndNotify. It may be null, so it is invoked with ?. and a
    /// dialog shown without a callback just closes.
    /// </summary>
    private Action<DialogClosedResult, DayInterval2> _closedCallback;
    /// <summary>
    /// Makes OnAfterRender move focus only on the first render after the flag is cleared. Show
    /// clears it, so focus goes to the begin-interval picker once per showing and later re-renders
    /// leave the user's focus alone.
    /// </summary>
    private bool _defaultFocusSet;

    #region Variables to inject

    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }

    [Inject]
    private BandCausalsSharedStateService BandCausalsState { get; set; }

    #endregion

    /// <summary>
    /// Starts as a model around a new DayInterval2 so it is never null before the first Show. Show
    /// replaces it.
    /// </summary>
    private DayIntervalEditDialogModel Model { get; set; } = new();

    private bool IsVisible { get; set; }

    /// <summary>
    /// Assigned by the reference capture in BuildFormFields, which only renders while the dialog is
    /// visible. It stays null until the dialog has been shown.
    /// </summary>
    private AsFluentValidator Validator { get; set; }

    /// <inheritdoc />
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // The selector uses the same "begin-interval" key that BuildFormFields gives the begin
            // time picker, so the two keys must stay identical or focus lands nowhere.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("begin-interval")}", true);
        }
    }

    private void ConfirmDialog()
    {
        // A failed validation returns without closing. The callback is not called and the entered
        // values stay in the model.
        if (!Validator.Context.Validate())
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An unmodified form closes straight away. Otherwise the close runs only inside the
        // confirmation's action, so declining keeps the dialog open with its edits.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }
        else
        {
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
        }
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // The window is hidden before the callback runs. On Cancel the callback still gets
        // Model.DayInterval, which the fields have already edited in place.
        Hide();
        _closedCallback?.Invoke(result, Model.DayInterval);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary> Muestra este control </summary>
    /// <param name="dayInterval">dayInterval</param>
    /// <param name="closedCallback">Acción a realizar cuando se cierre el diálogo</param>
    public async void Show(DayInterval2 dayInterval,
                           Action<DialogClosedResult, DayInterval2> closedCallback = null)
    {
        // Reset focus
        _defaultFocusSet = false;

        // Resets the id provider before the next render, so the ids requested in BuildFormFields
        // and the selector in OnAfterRender come from the same reset state.
        IdProvider.Reset();

        // Show is async void, so the caller regains control at this await, before the model,
        // callback or visibility change. The dialog appears only after the causals have loaded.
        var dailyBandCausals = await BandCausalsState.GetDailyBandCausals();

        // The model keeps a reference to the passed interval rather than a copy, so every field
        // change lands on the caller's object.
        Model = new DayIntervalEditDialogModel(dayInterval)
        {
            DailyBandCausals = dailyBandCausals.ToValueLabels()
        };

        _closedCallback = closedCallback;

        IsVisible = true;
        StateHasChanged();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing renders while hidden, so the form, its fields and the Validator capture exist
        // only between Show and Hide.
        if (IsVisible)
        {
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "400px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-day-interval-edit-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)BuildTitle);
            builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }
    }

    private void BuildTitle(RenderTreeBuilder titleBuilder)
    {
        // IsNewEntity is true for ids of zero or below, and those entities get the fixed "new"
        // title. Other entities show the interval label followed by their id.
        if (Model.IsNewEntity)
        {
            titleBuilder.AddContent(0, MainStrings.DayIntervalEditDialog_TitleNew);
            return;
        }

        // The parts are the label, " - [ID ", the id and "]". For example, an id of 42 yields the
        // label followed by " - [ID 42]", which is then passed through HtmlHelper.ToHtml.
        titleBuilder.AddContent(1, HtmlHelper.ToHtml(new[] { DataStrings.DayInterval, " - [ID ", Model.DayInterval.Id.ToString(), "]" }));
    }

    private void BuildContent(RenderTreeBuilder contentBuilder)
    {
        contentBuilder.OpenComponent<AsEditForm>(0);
        contentBuilder.AddAttribute(1, "Model", Model);
        contentBuilder.AddAttribute(2, "ChildContent", (RenderFragment)BuildFormFields);
        contentBuilder.CloseComponent();

        contentBuilder.OpenComponent<DefaultWindowButtons>(3);
        contentBuilder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, new Action(ConfirmDialog)));
        contentBuilder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, new Action(CancelDialog)));
        contentBuilder.CloseComponent();
    }

    private void BuildFormFields(RenderTreeBuilder formBuilder)
    {
        // These expressions are given as each field's For parameter and name the interval property
        // that the field edits. The time pickers point at the raw properties even though they bind
        // their values through the model's wrapper properties.
        Expression<Func<DateTime>> beginIntervalFor = () => Model.DayInterval.BeginInterval;
        Expression<Func<DateTime>> endIntervalFor = () => Model.DayInterval.EndInterval;
        Expression<Func<long>> idTimeIntervalCausalFor = () => Model.DayInterval.IdTimeIntervalCausal;
        Expression<Func<int>> priorityForTotalTimeFor = () => Model.DayInterval.PriorityForTotalTime;

        formBuilder.OpenComponent<AsFluentValidator>(0);
        // Each render of the form re-captures the validator, which ConfirmDialog and CancelDialog
        // then query.
        formBuilder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
        formBuilder.CloseComponent();

        formBuilder.OpenElement(2, "fieldset");
        formBuilder.AddAttribute(3, "class", "as-day-interval-edit-dialog__form grid-form");

        formBuilder.OpenElement(4, "div");
        formBuilder.AddAttribute(5, "class", "as-day-interval-edit-dialog__begin-interval");
        formBuilder.OpenComponent<AsTimePicker<DateTime>>(6);
        formBuilder.AddAttribute(7, "Id", IdProvider.GetId("begin-interval"));
        formBuilder.AddAttribute(8, "Label", DataStrings.DayIntervals_BeginInterval);
        formBuilder.AddAttribute(9, "For", beginIntervalFor);
        // Binds through BeginIntervalValue rather than the raw property, so the picker receives
        // DataModelHelper's editable date and writes back only a time of day.
        formBuilder.AddAttribute(10, "Value", Model.BeginIntervalValue);
        formBuilder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value =>
        {
            Model.BeginIntervalValue = value;
        }));
        formBuilder.CloseComponent();
        formBuilder.CloseElement();

        formBuilder.OpenElement(12, "div");
        formBuilder.AddAttribute(13, "class", "as-day-interval-edit-dialog__end-interval");
        formBuilder.OpenComponent<AsTimePicker<DateTime>>(14);
        formBuilder.AddAttribute(15, "Id", IdProvider.GetId("end-interval"));
        formBuilder.AddAttribute(16, "Label", DataStrings.DayIntervals_EndInterval);
        formBuilder.AddAttribute(17, "For", endIntervalFor);
        // Same pattern as the begin picker, going through EndIntervalValue.
        formBuilder.AddAttribute(18, "Value", Model.EndIntervalValue);
        formBuilder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value =>
        {
            Model.EndIntervalValue = value;
        }));
        formBuilder.CloseComponent();
        formBuilder.CloseElement();

        formBuilder.OpenElement(20, "div");
        formBuilder.AddAttribute(21, "class", "as-day-interval-edit-dialog__id-time-interval-causal");
        formBuilder.OpenComponent<AsDropDownList<LongValueLabel, long>>(22);
        formBuilder.AddAttribute(23, "Id", IdProvider.GetId("id-time-interval-causal"));
        // The options are the causals loaded in Show. They are empty when the default model is in
        // place.
        formBuilder.AddAttribute(24, "Data", Model.DailyBandCausals);
        formBuilder.AddAttribute(25, "Label", DataStrings.DayIntervals_IdTimeIntervalCausal);
        formBuilder.AddAttribute(26, "For", idTimeIntervalCausalFor);
        formBuilder.AddAttribute(27, "Value", Model.DayInterval.IdTimeIntervalCausal);
        formBuilder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<long>(this, value =>
        {
            Model.DayInterval.IdTimeIntervalCausal = value;
        }));
        formBuilder.CloseComponent();
        formBuilder.CloseElement();

        formBuilder.OpenElement(29, "div");
        formBuilder.AddAttribute(30, "class", "as-day-interval-edit-dialog__priority-for-total-time");
        formBuilder.OpenComponent<AsNumericTextBox<int>>(31);
        formBuilder.AddAttribute(32, "Id", IdProvider.GetId("priority-for-total-time"));
        formBuilder.AddAttribute(33, "Label", DataStrings.DayIntervals_PriorityForTotalTime);
        formBuilder.AddAttribute(34, "For", priorityForTotalTimeFor);
        formBuilder.AddAttribute(35, "Width", "80px");
        // Bound directly to the interval. The validator has no rule for it, so any integer the box
        // accepts is stored.
        formBuilder.AddAttribute(36, "Value", Model.DayInterval.PriorityForTotalTime);
        formBuilder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<int>(this, value =>
        {
            Model.DayInterval.PriorityForTotalTime = value;
        }));
        formBuilder.CloseComponent();
        formBuilder.CloseElement();

        formBuilder.CloseElement();
    }
}

/// <summary>
/// Data model for zenrinia spa DayInterval
/// </summary>
public class DayIntervalEditDialogModel
{
    /// <summary> Constructor </summary>
    public DayIntervalEditDialogModel()
    {
        // Used only for the initial placeholder model, so the render code never meets a null
        // DayInterval.
        DayInterval = new DayInterval2();
    }

    /// <summary> Constructor </summary>
    /// <param name="dayInterval"></param>
    public DayIntervalEditDialogModel(DayInterval2 dayInterval)
    {
        // Stores the given reference as is. A null argument would make IsNewEntity and the time
        // properties throw.
        DayInterval = dayInterval;
    }

    /// <summary>
    /// Do the data model contains a new entity
    /// </summary>
    public bool IsNewEntity => DayInterval.Id <= 0;

    /// <summary>
    /// Current DayInterval
    /// </summary>
    public DayInterval2 DayInterval { get; set; }

    /// <summary>
    /// Daily band causals
    /// </summary>
    public IEnumerable<LongValueLabel> DailyBandCausals { get; set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// DateTime for begin interval time picker
    /// </summary>
    public DateTime BeginIntervalValue
    {
        // Converts the stored value with DataModelHelper into a value the time picker can edit.
        get => DataModelHelper.GetDateForTimeEdit(DayInterval.BeginInterval);
        // Keeps only the time of day on top of UtilDateTime.ZeroDateTime. For example, a picked
        // 08:30 on any day is stored as ZeroDateTime plus 08:30, so the date part of the picker
        // never reaches the entity.
        set => DayInterval.BeginInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
    }

    /// <summary>
    /// DateTime for end interval time picker
    /// </summary>
    public DateTime EndIntervalValue
    {
        get => DataModelHelper.GetDateForTimeEdit(DayInterval.EndInterval);
        set => DayInterval.EndInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
    }
}

/// <summary>
/// Validator for zenrinia spa DayInterval
/// </summary>
public class DayIntervalEditDialogModelValidator : AbstractValidator<DayIntervalEditDialogModel>
{
    /// <summary> Constructor </summary>
    public DayIntervalEditDialogModelValidator()
    {
        // This is the only rule. For a long, NotEmpty fails on 0, so a causal must be picked,
        // while the begin and end times and the priority go unchecked.
        RuleFor(data => data.DayInterval.IdTimeIntervalCausal).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
}
