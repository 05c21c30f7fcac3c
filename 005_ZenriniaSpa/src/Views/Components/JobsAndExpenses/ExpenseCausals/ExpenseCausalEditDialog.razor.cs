/*
 * Shows a modal window for creating or editing an expense causal, and reports to the caller how it
 * was closed. Show clears the focus flag, resets the id provider, loads the numeric base voices
 * into a new model, stores the callback and makes the window visible. While hidden,
 * BuildRenderTree renders nothing. Each form control writes its value straight into
 * Model.ExpenseCausal, and the captured validator gates OK and Cancel. Both close paths go through
 * CloseAndNotify, which hides the window and then invokes the stored callback with the edited
 * entity.
 */
using System.Linq;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Commons;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Window;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Services;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.JobsAndExpenses;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseCausals;

/// <summary>
/// Holds the entity the form edits plus the option lists for its drop-downs; the parameterless
/// constructor gives an empty entity with no voices, which the dialog uses until the first Show
/// replaces it.
/// </summary>
public class ExpenseCausalEditDialogModel
{
    public ExpenseCausalEditDialogModel()
    {
        ExpenseCausal = new ExpenseCausal2();
        NumericBaseVoices = Enumerable.Empty<LongValueLabel>();
    }

    public ExpenseCausalEditDialogModel(ExpenseCausal2 expenseCausal, IEnumerable<LongValueLabel> numericBaseVoices)
    {
        ExpenseCausal = expenseCausal;
        NumericBaseVoices = numericBaseVoices;
    }

    public ExpenseCausal2 ExpenseCausal { get; init; } 

    /// <summary>
    /// An Id of 0 marks an entity that has not been saved yet; the window title is chosen from
    /// this.
    /// </summary>
    public bool IsNewEntity
    {
        get
        {
            return ExpenseCausal.Id == 0;
        }
    }

    public IEnumerable<LongValueLabel> NumericBaseVoices { get; set; }

    /// <summary>
    /// Filled from the localized labels of every ExpenseCausalType2 value each time a model is
    /// created; neither constructor sets it.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<ExpenseCausalType2>> CausalTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ExpenseCausalType2>();
}

public class ExpenseCausalEditDialog : ComponentBase
{
    /// <summary>
    /// Replaced on every Show, so only the caller of the most recent Show is notified.
    /// </summary>
    private Action<DialogClosedResult, ExpenseCausal2> _closedCallback;
    /// <summary>
    /// Cleared by Show so the next OnAfterRender moves focus to the name box once; setting it true
    /// stops later renders from pulling focus back while the user types.
    /// </summary>
    private bool _defaultFocusSet;

    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private IdProviderService IdProvider { get; set; }
    [Inject] private ICommonsJsInterop CommonsJs { get; set; }
    [Inject] private ExpenseCausalsSharedStateService ExpenseCausalsState { get; set; }
    [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; }

    private bool IsVisible { get; set; }

    private ExpenseCausalEditDialogModel Model { get; set; } = new ExpenseCausalEditDialogModel();

    private AsFluentValidator Validator { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_defaultFocusSet == false)
        {
            _defaultFocusSet = true;

            // The selector uses the same "name" key the text box uses for its Id, so both refer to
            // the same element; selectContent selects the existing text.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", selectContent: true);
        }
    }

    /// <summary>
    /// Callers cannot await this. The order matters: the model is loaded, then the callback is
    /// stored, then IsVisible is set. As a result, the window first appears with the new entity
    /// rather than the previous one.
    /// </summary>
    public async void Show(ExpenseCausal2 expenseCausal, Action<DialogClosedResult, ExpenseCausal2> closedCallback = null)
    {
        _defaultFocusSet = false;
        // Reset before the render that shows the window, where GetId("name") is called both for
        // the text box Id and for the focus selector.
        IdProvider.Reset();

        await LoadModelDataAsync(expenseCausal);

        _closedCallback = closedCallback;

        IsVisible = true;

        StateHasChanged();
    }

    /// <summary>
    /// OK handler. Validation failure stops here. The save runs inside RunWaitAndCatchAsync with
    /// the Processing operation type, which hands back any exception instead of throwing it.
    /// </summary>
    private async void ConfirmDialog()
    {
        if (await Validator.ValidateAsync() == false)
            return;

        var numericBaseVoice = Model.ExpenseCausal;

        Exception error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            numericBaseVoice = await ExpenseCausalsState.SaveEntityAsync(numericBaseVoice);
        });

        // On a failed save the window stays open with the user's edits, so they can correct them
        // and press OK again.
        if (error != null)
            return;

        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// Closes at once when the validator context reports no modifications. Otherwise it shows the
    /// unsaved-changes confirmation and closes only from that confirmation's callback.
    /// </summary>
    private void CancelDialog()
    {
        if (Validator.Context.IsModified() == false)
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
    /// Shared by save and cancel; the callback receives the result together with
    /// Model.ExpenseCausal, the object the form edited.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();

        _closedCallback?.Invoke(result, Model.ExpenseCausal);
    }

    private void Hide()
    {
        IsVisible = false;

        StateHasChanged();
    }

    /// <summary>
    /// Reads all base voices from shared state and keeps only those with the Numeric computing
    /// type. It turns them into value/label items with codeOnly false and builds a fresh model
    /// around the given entity.
    /// </summary>
    private async Task LoadModelDataAsync(ExpenseCausal2 expenseCausal)
    {
        var voices = await BaseVoicesState.GetEntitiesAsync();

        var filtered = voices.Where(voice => voice.ComputingType == VoiceUnitType2.Numeric).ToValueLabels(codeOnly: false);

        Model = new ExpenseCausalEditDialogModel(expenseCausal, filtered);
    }

    /// <summary>
    /// When hidden the tree is empty, so the window, form and validator are created anew each time
    /// the dialog is shown.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
            return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-expense-causal-edit-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        // A new entity gets the localized "new" title. Otherwise the data label is followed by the
        // id: Id 42 gives the parts label, " - [ID ", "42", "]", joined through HtmlHelper.ToHtml.
        builder.AddAttribute(4, "Title", new RenderFragment(titleBuilder =>
        {
            if (Model.IsNewEntity)
            {
                titleBuilder.AddContent(5, MainStrings.ExpenseCausalEditDialog_TitleNew);
                return;
            }

            titleBuilder.AddContent(6, HtmlHelper.ToHtml(new[] { DataStrings.ExpenseCausal, " - [ID ", Model.ExpenseCausal.Id.ToString(), "]" }));
        }));
        builder.AddAttribute(7, "Content", new RenderFragment(contentBuilder =>
        {
            contentBuilder.OpenComponent<AsEditForm>(8);
            contentBuilder.AddAttribute(9, "Model", Model);
            contentBuilder.AddAttribute(10, "ChildContent", new RenderFragment(formBuilder =>
            {
                formBuilder.OpenComponent<AsFluentValidator>(11);
                // ConfirmDialog and CancelDialog both use this reference. It is set only once the
                // form has rendered, and it is replaced whenever the form is rebuilt.
                formBuilder.AddComponentReferenceCapture(12, component => Validator = (AsFluentValidator)component);
                formBuilder.CloseComponent();

                formBuilder.OpenElement(14, "fieldset");
                formBuilder.AddAttribute(15, "class", "as-expense-causal-edit-dialog__form grid-form");

                formBuilder.OpenElement(16, "div");
                formBuilder.AddAttribute(17, "class", "as-expense-causal-edit-dialog__name");
                formBuilder.OpenComponent<AsTextBox>(18);
                formBuilder.AddAttribute(19, "Id", IdProvider.GetId("name"));
                formBuilder.AddAttribute(20, "Label", DataStrings.ExpenseCausals_Name);
                // The expression tells the control which model property its validation applies to;
                // Value and ValueChanged below do the actual binding.
                formBuilder.AddAttribute(21, "Validate", (Expression<Func<string>>)(() => Model.ExpenseCausal.Name));
                formBuilder.AddAttribute(22, "Value", Model.ExpenseCausal.Name);
                // Edits land immediately on Model.ExpenseCausal as they happen; no other copy of
                // the values is kept by this dialog.
                formBuilder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.ExpenseCausal.Name = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(25, "div");
                formBuilder.AddAttribute(26, "class", "as-expense-causal-edit-dialog__causal-type");
                formBuilder.OpenComponent<AsDropDownList<TypedValueLabelItem<ExpenseCausalType2>, ExpenseCausalType2>>(27);
                formBuilder.AddAttribute(28, "Data", Model.CausalTypes);
                formBuilder.AddAttribute(29, "Label", DataStrings.ExpenseCausals_CausalType);
                formBuilder.AddAttribute(30, "Validate", (Expression<Func<ExpenseCausalType2>>)(() => Model.ExpenseCausal.CausalType));
                formBuilder.AddAttribute(31, "Value", Model.ExpenseCausal.CausalType);
                formBuilder.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<ExpenseCausalType2>(this, value => Model.ExpenseCausal.CausalType = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(34, "div");
                formBuilder.AddAttribute(35, "class", "as-expense-causal-edit-dialog__base-voice");
                // Bound to a nullable long so no base voice can be chosen; the options are only
                // the numeric voices loaded in LoadModelDataAsync.
                formBuilder.OpenComponent<AsComboBox<LongValueLabel, long?>>(36);
                formBuilder.AddAttribute(37, "Data", Model.NumericBaseVoices);
                formBuilder.AddAttribute(38, "Label", DataStrings.ExpenseCausals_IdBaseVoice);
                formBuilder.AddAttribute(39, "Validate", (Expression<Func<long?>>)(() => Model.ExpenseCausal.IdBaseVoice));
                formBuilder.AddAttribute(40, "Value", Model.ExpenseCausal.IdBaseVoice);
                formBuilder.AddAttribute(41, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.ExpenseCausal.IdBaseVoice = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(43, "div");
                formBuilder.AddAttribute(44, "class", "as-expense-causal-edit-dialog__attachment-required");
                // Unlike the text and numeric fields, the check boxes get no Validate expression.
                formBuilder.OpenComponent<AsCheckBox>(45);
                formBuilder.AddAttribute(46, "Label", DataStrings.ExpenseCausals_AttachmentRequired);
                formBuilder.AddAttribute(47, "Value", Model.ExpenseCausal.AttachmentRequired);
                formBuilder.AddAttribute(48, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ExpenseCausal.AttachmentRequired = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(50, "div");
                formBuilder.AddAttribute(51, "class", "as-expense-causal-edit-dialog__attachment-required-for-amount-over");
                formBuilder.OpenComponent<AsNumericTextBox<decimal>>(52);
                formBuilder.AddAttribute(53, "Label", DataStrings.ExpenseCausals_AttachmentRequiredForAmountOver);
                formBuilder.AddAttribute(54, "Validate", (Expression<Func<decimal>>)(() => Model.ExpenseCausal.AttachmentRequiredForAmountOver));
                // The only control given an explicit width.
                formBuilder.AddAttribute(55, "Width", "120px");
                formBuilder.AddAttribute(56, "Value", Model.ExpenseCausal.AttachmentRequiredForAmountOver);
                formBuilder.AddAttribute(57, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.ExpenseCausal.AttachmentRequiredForAmountOver = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(59, "div");
                formBuilder.AddAttribute(60, "class", "as-expense-causal-edit-dialog__closed");
                formBuilder.OpenComponent<AsCheckBox>(61);
                formBuilder.AddAttribute(62, "Label", DataStrings.ExpenseCausals_Closed);
                formBuilder.AddAttribute(63, "Value", Model.ExpenseCausal.Closed);
                formBuilder.AddAttribute(64, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ExpenseCausal.Closed = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.CloseElement();
            }));
            contentBuilder.CloseComponent();

            // Both window buttons are routed to the handlers above, so closing through OK or
            // Cancel always passes through CloseAndNotify.
            contentBuilder.OpenComponent<DefaultWindowButtons>(66);
            contentBuilder.AddAttribute(67, "OnClickOk", EventCallback.Factory.Create(this, new Action(ConfirmDialog)));
            contentBuilder.AddAttribute(68, "OnClickCancel", EventCallback.Factory.Create(this, new Action(CancelDialog)));
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
