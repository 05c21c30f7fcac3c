/*
 * Shows a modal window for editing one counter voice, built by hand as a render tree, and renders
 * nothing until Show is called. Show resets the focus flag and the id provider, awaits the base
 * voices list, wraps the given counter voice in a fresh model, stores the close callback and then
 * makes the window visible. Each form control writes its edits straight into the model's counter
 * voice. OK and Cancel go through validation or an unsaved-changes confirmation into
 * CloseAndNotify, which hides the window and passes the result and that same counter voice to the
 * callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq.Expressions;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using DomainModel = Gallerio.Zenrinia.DomainModel;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.CounterVoices;

public class CounterVoiceEditDialog : ComponentBase
{
    /// <summary>
    /// Set by Show and called from CloseAndNotify with the close result and the edited counter
    /// voice; when it is null, closing only hides the window.
    /// </summary>
    private Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Timetables.CounterVoice2>? _closedCallback;
    /// <summary>
    /// Limits the focus call in OnAfterRender to the first render after each Show, so later
    /// re-renders don't pull focus back to the first field while the user edits another.
    /// </summary>
    private bool _defaultFocusSet;

    /// <summary>
    /// Show replaces this object each time; the default instance wraps an empty counter voice so
    /// that IsNewEntity and the render code have something to read before the first Show.
    /// </summary>
    private CounterVoiceEditDialogModel Model { get; set; } = new();
    [Inject] private IAppCommonsService AppCommons { get; set; } = default!;
    [Inject] private IdProviderService IdProvider { get; set; } = default!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = default!;
    [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; } = default!;
    private bool IsVisible { get; set; }
    /// <summary>
    /// Assigned by the component reference capture in BuildFormFields, so it exists only after the
    /// form has rendered; the OK and Cancel handlers are safe to use it because their buttons
    /// render in the same pass as the form.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = default!;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_defaultFocusSet)
            return;

        _defaultFocusSet = true;
        // The selector uses the same GetId key as the combo box Id in BuildFormFields, so both
        // point at the same element.
        CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("id-voice-to-generate"), true);
    }

    private void ConfirmDialog()
    {
        // Returning here keeps the window open, and nothing is rolled back, so the edits stay on
        // the counter voice.
        if (!Validator.Context.Validate())
            // Show validator issues
            return;

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // With no modified fields the window closes at once; otherwise it closes only from the
        // action passed to the global unsaved-changes confirmation.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }

    /// <summary>
    /// Because the controls write straight into the instance passed to Show, a Cancel result also
    /// carries any edits already made, and the callback receives that same object.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hiding first means a callback that calls Show again, to reopen the window, is not undone
        // by a Hide that runs after it.
        Hide();
        _closedCallback?.Invoke(result, Model.CounterVoice);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// Because this method is async void, callers cannot await it; the window appears only once the
    /// base voices have loaded, and until then the previous Model stays in place.
    /// </summary>
    public async void Show(Gallerio.Zenrinia.DomainModel.Timetables.CounterVoice2 counterVoice, 
        Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Timetables.CounterVoice2>? closedCallback = null)
    {
        // The focus flag and the id reset happen before the await, so the first render after Show
        // focuses the voice-to-generate field again.
        _defaultFocusSet = false;
        IdProvider.Reset();
        
        var baseVoices = await BaseVoicesState.GetEntitiesAsync();

        Model = new(counterVoice)
        {
            BaseVoices = baseVoices.ToValueLabels(false)
        };
        
        _closedCallback = closedCallback;
        IsVisible = true;
    
        // A manual re-render is needed because this runs after an await and is called from outside
        // the component's own event handlers.
        StateHasChanged();        
    }

    /// <summary>
    /// Returning early while hidden removes the window and its form from the tree, so each Show
    /// builds new controls and a new validator whose reference is captured again.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
            return;

        // Sequence numbers are fixed constants that rise through all the fragments, from 0 to 85;
        // a new frame needs its own constant number so Blazor's diffing can match frames between
        // renders.
        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "400px");
        builder.AddAttribute(2, "IsModal", true);
        builder.AddAttribute(3, "CssClass", "as-counter-voice-edit-dialog");
        builder.AddAttribute(4, "IsVisible", IsVisible);
        builder.AddAttribute(5, "Title", (RenderFragment)BuildTitle);
        builder.AddAttribute(8, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }

    private void BuildTitle(RenderTreeBuilder builder)
    {
        // IsNewEntity is true when the Id is zero or below, and that case gets the plain "new"
        // title.
        if (Model.IsNewEntity)
        {
            builder.AddContent(6, MainStrings.CounterVoiceEditDialog_TitleNew);
            return;
        }

        // For Id 42 the pieces are the counter voice label, " - [ID ", "42" and "]", which are
        // joined through HtmlHelper.ToHtml.
        builder.AddContent(7, HtmlHelper.ToHtml(new string[] { DataStrings.CounterVoice, " - [ID ", Model.CounterVoice.Id.ToString(), "]" }));
    }

    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(9);
        builder.AddAttribute(10, "Model", Model);
        builder.AddAttribute(11, "ChildContent", (RenderFragment)BuildFormFields);
        builder.CloseComponent();

        // The number 83 continues after the form field range of 12 to 81.
        builder.OpenComponent<DefaultWindowButtons>(83);
        builder.AddAttribute(84, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(85, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    private void BuildFormFields(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(12);
        // This capture sets the Validator property that ConfirmDialog and CancelDialog read.
        builder.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator)value);
        builder.CloseComponent();

        builder.OpenElement(15, "fieldset");
        builder.AddAttribute(16, "class", "as-counter-voice-edit-dialog__form grid-form");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "as-counter-voice-edit-dialog__id-voice-to-generate");
        builder.OpenComponent<AsComboBox<LongValueLabel, long>>(19);
        builder.AddAttribute(20, "Id", IdProvider.GetId("id-voice-to-generate"));
        builder.AddAttribute(21, "Data", Model.BaseVoices);
        builder.AddAttribute(22, "Label", DataStrings.AutomaticVoices_IdVoiceToGenerate);
        // The Validate expression ties this control to IdVoiceToGenerate, the property that the
        // model validator requires to be non-empty.
        builder.AddAttribute(23, "Validate", (Expression<Func<long>>)(() => Model.CounterVoice.IdVoiceToGenerate));
        builder.AddAttribute(24, "Value", Model.CounterVoice.IdVoiceToGenerate);
        builder.AddAttribute(25, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.CounterVoice.IdVoiceToGenerate = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "as-counter-voice-edit-dialog__counter-voice-type");
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<CounterVoiceType2>, CounterVoiceType2>>(29);
        builder.AddAttribute(30, "Id", IdProvider.GetId("counter-voice-type"));
        builder.AddAttribute(31, "Data", Model.CounterVoiceTypes);
        builder.AddAttribute(32, "Label", DataStrings.CounterVoices_CounterVoiceType);
        builder.AddAttribute(33, "Validate", (Expression<Func<CounterVoiceType2>>)(() => Model.CounterVoice.CounterVoiceType));
        builder.AddAttribute(34, "Value", Model.CounterVoice.CounterVoiceType);
        builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<CounterVoiceType2>(this, value => Model.CounterVoice.CounterVoiceType = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "as-counter-voice-edit-dialog__begin-time");
        builder.OpenComponent<AsTimePicker<DateTime?>>(39);
        builder.AddAttribute(40, "Id", IdProvider.GetId("begin-time"));
        builder.AddAttribute(41, "Label", DataStrings.CounterVoices_BeginTime);
        // Validation is tied to the stored BeginTime, while the displayed value goes through the
        // model's BeginTimeValue conversion.
        builder.AddAttribute(42, "Validate", (Expression<Func<DateTime?>>)(() => Model.CounterVoice.BeginTime));
        builder.AddAttribute(43, "Value", Model.BeginTimeValue);
        builder.AddAttribute(44, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.BeginTimeValue = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(46, "div");
        builder.AddAttribute(47, "class", "as-counter-voice-edit-dialog__end-time");
        builder.OpenComponent<AsTimePicker<DateTime?>>(48);
        builder.AddAttribute(49, "Id", IdProvider.GetId("end-time"));
        builder.AddAttribute(50, "Label", DataStrings.CounterVoices_EndTime);
        builder.AddAttribute(51, "Validate", (Expression<Func<DateTime?>>)(() => Model.CounterVoice.EndTime));
        builder.AddAttribute(52, "Value", Model.EndTimeValue);
        builder.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.EndTimeValue = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "as-counter-voice-edit-dialog__interval-type");
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<CounterVoiceIntervalType2>, CounterVoiceIntervalType2>>(57);
        builder.AddAttribute(58, "Id", IdProvider.GetId("interval-type"));
        builder.AddAttribute(59, "Data", Model.CounterVoiceIntervalTypes);
        builder.AddAttribute(60, "Label", DataStrings.CounterVoices_IntervalType);
        builder.AddAttribute(61, "Validate", (Expression<Func<CounterVoiceIntervalType2>>)(() => Model.CounterVoice.IntervalType));
        builder.AddAttribute(62, "Value", Model.CounterVoice.IntervalType);
        builder.AddAttribute(63, "ValueChanged", EventCallback.Factory.Create<CounterVoiceIntervalType2>(this, value => Model.CounterVoice.IntervalType = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "class", "as-counter-voice-edit-dialog__include-begin-time-interval");
        builder.OpenComponent<AsCheckBox>(67);
        builder.AddAttribute(68, "Id", IdProvider.GetId("include-begin-time-interval"));
        builder.AddAttribute(69, "Label", DataStrings.CounterVoices_IncludeBeginTimeInterval);
        builder.AddAttribute(70, "Validate", (Expression<Func<bool>>)(() => Model.CounterVoice.IncludeBeginTimeInterval));
        builder.AddAttribute(71, "Value", Model.CounterVoice.IncludeBeginTimeInterval);
        builder.AddAttribute(72, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.CounterVoice.IncludeBeginTimeInterval = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(74, "div");
        builder.AddAttribute(75, "class", "as-counter-voice-edit-dialog__include-end-time-interval");
        builder.OpenComponent<AsCheckBox>(76);
        builder.AddAttribute(77, "Id", IdProvider.GetId("include-end-time-interval"));
        builder.AddAttribute(78, "Label", DataStrings.CounterVoices_IncludeEndTimeInterval);
        builder.AddAttribute(79, "Validate", (Expression<Func<bool>>)(() => Model.CounterVoice.IncludeEndTimeInterval));
        builder.AddAttribute(80, "Value", Model.CounterVoice.IncludeEndTimeInterval);
        builder.AddAttribute(81, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.CounterVoice.IncludeEndTimeInterval = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Closes the fieldset that holds every field div.
        builder.CloseElement();
    }
}
