/*
 * Shows a modal editor for one BaseVoice2 entity and builds its whole render tree in C#. A caller
 * invokes Show with the entity and an optional callback. Show resets focus and id state, wraps the
 * entity in a BaseVoiceEditDialogModel, loads totalizer definitions and then makes the component
 * visible. Rendering produces a window with a tabbed form in which each field helper binds one
 * input to a property of Model or Model.BaseVoice. OK validates through the captured
 * AsFluentValidator and saves through BaseVoicesState; Cancel may first ask about unsaved changes.
 * Both paths end in CloseAndNotify, which hides the window and passes the result and entity to the
 * callback.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.BaseVoices.BaseVoiceEdit;
#pragma warning disable CS8618

/// <summary>
/// Hidden until Show is called, so a parent can place it unconditionally and drive it only through
/// Show.
/// </summary>
public class BaseVoiceEditDialog : ComponentBase
{
    /// <summary>
    /// Every tab's fieldset gets this class, so all tabs share the same grid layout.
    /// </summary>
    private const string FormCssClass = "as-base-voice-edit-dialog__form grid-form";

    /// <summary>
    /// Stored by Show and invoked by CloseAndNotify; when Show got no callback this is null and
    /// closing notifies nobody.
    /// </summary>
    private Action<DialogClosedResult, BaseVoice2>? _closedCallback;

    /// <summary>
    /// Lets OnAfterRender move focus only once per Show rather than after every re-render caused by
    /// typing; Show clears it.
    /// </summary>
    private bool _defaultFocusSet;

    /// <summary>
    /// Option list for the four export record and group drop-downs, filled in OnInitialized.
    /// </summary>
    private IEnumerable<IntValueLabel> _exportItemNumbers = Array.Empty<IntValueLabel>();
    
    /// <summary>
    /// Option list for the overtime combo box, filled by OnInitializedAsync and empty until that
    /// load finishes.
    /// </summary>
    private IEnumerable<LongValueLabel> _baseVoices = Array.Empty<LongValueLabel>();

    /// <summary>
    /// Show replaces this with a model around the caller's entity; the initial instance only keeps
    /// the property non-null.
    /// </summary>
    private BaseVoiceEditDialogModel Model { get; set; } = new(new BaseVoice2());
    /// <summary>
    /// Enum label lists are built once per component instance and reused across every Show.
    /// </summary>
    private IEnumerable<TypedValueLabelItem<BaseVoiceType2>> BaseVoiceTypes { get; } 
        = UtilAppLocalization.GetEnumTranslationLabels<BaseVoiceType2>();
    private IEnumerable<TypedValueLabelItem<VoiceExportUnitType2>> VoiceExportUnitTypes { get; } 
        = UtilAppLocalization.GetEnumTranslationLabels<VoiceExportUnitType2>();

    // Injected automatically

    [Microsoft.AspNetCore.Components.Inject]
    private IAppCommonsService AppCommons { get; set; } = default!;

    [Microsoft.AspNetCore.Components.Inject]
    private IdProviderService IdProvider { get; set; } = default!;

    [Microsoft.AspNetCore.Components.Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = default!;

    [Microsoft.AspNetCore.Components.Inject]
    private BaseVoicesSharedStateService BaseVoicesState { get; set; } = default!;
    [Microsoft.AspNetCore.Components.Inject]
    private TotalizerDefinitionsSharedStateService TotalizerDefinitionsState { get; set; } = default!;

    /// <summary>
    /// Gates BuildRenderTree: while false nothing is emitted, so the window, form and validator
    /// leave the render tree.
    /// </summary>
    private bool IsVisible { get; set; }

    private IEnumerable<IntValueLabel> ExportItemNumbers { get { return _exportItemNumbers; } }
    private IEnumerable<LongValueLabel> BaseVoices { get { return _baseVoices; } }

    /// <summary>
    /// Assigned by the reference capture in RenderForm, so it holds a usable validator only once
    /// the form has rendered after a Show.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = default!;

    protected override void OnInitialized()
    {
        // Value 0 is paired with the empty-list label and sits before choices 1 to 3.
        _exportItemNumbers = new List<IntValueLabel>
        {
            new(0, AppStrings.Commons_EmptyListItem),
            new(1, AppStrings.Commons_One),
            new(2, AppStrings.Commons_Two),
            new(3, AppStrings.Commons_Three),
        };
    }
    
    /// <summary>
    /// Runs once per component instance, not per Show, so the base voice list is loaded a single
    /// time and reused by every later edit.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // Load base voices and save them in local property. It is used for
        // the voice of overtime not authorized.

        var baseVoices = 
            await BaseVoicesState.GetEntitiesAsync();
        
        // Converted into value/label pairs for the combo box in the overtime tab.
        _baseVoices = baseVoices.ToValueLabels();
    }

    /// <summary>
    /// Runs after every render, including ones while hidden; because Show clears the flag before
    /// setting IsVisible, the render that Show triggers sets focus again.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // The selector uses the same IdProvider key, "code", that RenderBaseVoiceTab passes to
            // AddTextBox for the code field, so the two names must stay equal.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}");
        }
    }

    /// <summary>
    /// Declared async void so it can be wrapped as a plain Action by EventCallback.Factory.Create
    /// in RenderContent.
    /// </summary>
    private async void ConfirmDialog()
    {
        // Validate data first

        if (!await Validator.ValidateAsync())
            return;

        // Save data given by user

        if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // The entity held by the model is what gets saved, so the form's bindings write
                // directly into the object passed here.
                await BaseVoicesState.SaveEntityAsync(Model.BaseVoice);
            }) != null)
        {
            return;
        }

        // Close dialog

        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// Uses the validator's edit context to decide whether the user changed anything since the form
    /// was built.
    /// </summary>
    private void CancelDialog()
    {
        if (!Validator.Context.IsModified())
        {
            // With no modifications the dialog closes at once without asking.
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        // The close runs only inside the confirmation callback, so declining leaves the dialog
        // open.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }

    /// <summary>
    /// Shared close path for Saved and Cancel; hiding first means the dialog is already gone from
    /// the next render when the callback runs.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        // The callback receives the model's entity, including any edits made before a cancel.
        _closedCallback?.Invoke(result, Model.BaseVoice);
    }

    private void Hide()
    {
        IsVisible = false;
        // Queues a re-render so BuildRenderTree returns early and the window is removed.
        StateHasChanged();
    }

    /// <summary>
    /// Muestra el cuadro de diálogo.
    /// </summary>
    /// <remarks>
    /// No tiene sentido usarlo bajo una condición para que se muestre. Siempre
    /// se debe usar de forma incondicional. La visibilidad se maneja de forma
    /// interna con esta misma clase.
    /// </remarks>
    public async void Show(BaseVoice2 baseVoice, Action<DialogClosedResult, BaseVoice2>? closedCallback = null)
    {
        _defaultFocusSet = false;
        // Resetting the id provider gives every field helper fresh ids for this opening.
        IdProvider.Reset();

        // A new model per Show keeps edits from a previous opening out of this one.
        Model = new BaseVoiceEditDialogModel(baseVoice);

        // Totalizer definitions are reloaded on every Show, unlike base voices, which load once.
        var totalizerDefinitions =
            await TotalizerDefinitionsState.GetEntitiesAsync();

        Model.TotalizerDefinitions =
            totalizerDefinitions.ToValueLabels();

        // The callback and visibility are set only after the await, so a render before the load
        // finishes still shows nothing.
        _closedCallback = closedCallback;
        IsVisible = true;
        // Needed because Show is called by a parent, not from this component's own event handling,
        // so no automatic re-render follows.
        StateHasChanged();
    }

    // Layout

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // When hidden the component emits nothing, and the validator with its modified state is
        // rebuilt on the next Show.
        if (!IsVisible)
            return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "600px");
        builder.AddAttribute(2, "IsModal", true);
        builder.AddAttribute(3, "CssClass", "as-base-voice-edit-dialog");
        // Always true here because of the early return above.
        builder.AddAttribute(4, "IsVisible", IsVisible);
        // Title and content are passed as fragments, so AsWindowBase decides where they render.
        builder.AddAttribute(5, "Title", (RenderFragment)RenderTitle);
        builder.AddAttribute(6, "Content", (RenderFragment)RenderContent);
        builder.CloseComponent();
    }

    private void RenderTitle(RenderTreeBuilder builder)
    {
        // New entities get a fixed title; existing ones show their id instead.
        if (Model.IsNewEntity)
        {
            builder.AddContent(0, MainStrings.BaseVoiceEditDialog_TitleNew);
            return;
        }

        // For an entity with Id 42 the pieces passed are the base voice label, " - [ID ", "42" and
        // "]".
        builder.AddContent(1, HtmlHelper.ToHtml(new[]
        {
            DataStrings.BaseVoice, " - [ID ", Model.BaseVoice.Id.ToString(), "]"
        }));
    }

    private void RenderContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(0);
        builder.AddAttribute(1, "Model", Model);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderForm);
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(3);
        // Creating callbacks with this as receiver makes the component re-render after the handler
        // runs.
        builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    private void RenderForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(0);
        // Re-captured on every render so ConfirmDialog and CancelDialog always use the validator
        // of the current form.
        builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
        builder.CloseComponent();

        builder.OpenComponent<TelerikTabStrip>(2);
        builder.AddAttribute(3, "Class", "as-tab-strip");
        // Keeps the content of tabs that are not selected rendered, so their field components stay
        // alive while the user switches tabs.
        builder.AddAttribute(4, "PersistTabContent", true);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderTabs);
        builder.CloseComponent();
    }

    private void RenderTabs(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TabStripTab>(0);
        builder.AddAttribute(1, "Title", DataStrings.BaseVoice);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderBaseVoiceTab);
        builder.CloseComponent();

        builder.OpenComponent<TabStripTab>(3);
        builder.AddAttribute(4, "Title", AppStrings.Commons_PayExport);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderPayExportTab);
        builder.CloseComponent();

        builder.OpenComponent<TabStripTab>(6);
        builder.AddAttribute(7, "Title", AppStrings.Commons_OtherSettings);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)RenderOtherSettingsTab);
        builder.CloseComponent();

        builder.OpenComponent<TabStripTab>(9);
        builder.AddAttribute(10, "Title", AppStrings.Commons_Absence);
        // The absence tab is shown only when the model reports an absence voice; the overtime tab
        // below follows IsOvertimeVoice the same way.
        builder.AddAttribute(11, "Visible", Model.IsAbsenceVoice);
        builder.AddAttribute(12, "ChildContent", (RenderFragment)RenderAbsenceTab);
        builder.CloseComponent();

        builder.OpenComponent<TabStripTab>(13);
        builder.AddAttribute(14, "Title", AppStrings.Commons_Overtime);
        builder.AddAttribute(15, "Visible", Model.IsOvertimeVoice);
        builder.AddAttribute(16, "ChildContent", (RenderFragment)RenderOvertimeTab);
        builder.CloseComponent();
    }

    private void RenderBaseVoiceTab(RenderTreeBuilder builder)
    {
        // Supplies the values rendered now, while the lambdas read and write Model.BaseVoice at
        // the time they run.
        var voice = Model.BaseVoice;

        builder.OpenElement(0, "fieldset");
        builder.AddAttribute(1, "class", FormCssClass);

        // Code is limited to 30 characters and description to 100; the other text boxes pass null
        // and get no MaxLength.
        AddTextBox(builder, 2, "code", DataStrings.BaseVoices_Code, 30,
            () => Model.BaseVoice.Code, voice.Code, value => Model.BaseVoice.Code = value);
        AddTextBox(builder, 3, "description", DataStrings.BaseVoices_Description, 100,
            () => Model.BaseVoice.Description, voice.Description, value => Model.BaseVoice.Description = value);
        // Voice type binds to the model rather than the entity, and the computing-type list below
        // comes from Model.VoiceUnitTypes.
        AddDropDownList(builder, 4, "voice-type", "cbo-voice-type", BaseVoiceTypes, DataStrings.BaseVoices_VoiceType,
            () => Model.VoiceType, Model.VoiceType, value => Model.VoiceType = value);
        AddDropDownList(builder, 5, "computing-type", "cbo-computing-type", Model.VoiceUnitTypes, DataStrings.BaseVoices_ComputingType,
            () => Model.BaseVoice.ComputingType, voice.ComputingType, value => Model.BaseVoice.ComputingType = value);
        // A null enabled flag omits the Enabled attribute, leaving the checkbox's own default;
        // three checkboxes take their flag from the model.
        AddCheckBox(builder, 6, "show-in-summaries", DataStrings.BaseVoices_ShowInSummaries, null,
            () => Model.BaseVoice.ShowInSummaries, voice.ShowInSummaries, value => Model.BaseVoice.ShowInSummaries = value);
        AddCheckBox(builder, 7, "print-on-attendances-report", DataStrings.BaseVoices_PrintOnAttendancesReport, Model.PrintOnAttendancesReportEnabled,
            () => Model.BaseVoice.PrintOnAttendancesReport, voice.PrintOnAttendancesReport, value => Model.BaseVoice.PrintOnAttendancesReport = value);
        AddCheckBox(builder, 8, "use-for-absence-requests", DataStrings.BaseVoices_UseForAbsenceRequests, Model.UseForAbsenceRequestsEnabled,
            () => Model.BaseVoice.UseForAbsenceRequests, voice.UseForAbsenceRequests, value => Model.BaseVoice.UseForAbsenceRequests = value);
        AddCheckBox(builder, 9, "use-for-overtime-requests", DataStrings.BaseVoices_UseForOvertimeRequests, Model.UseForOvertimeRequestsEnabled,
            () => Model.BaseVoice.UseForOvertimeRequests, voice.UseForOvertimeRequests, value => Model.BaseVoice.UseForOvertimeRequests = value);
        AddCheckBox(builder, 10, "use-for-free-requests", DataStrings.BaseVoices_UseForFreeRequests, null,
            () => Model.BaseVoice.UseForFreeRequests, voice.UseForFreeRequests, value => Model.BaseVoice.UseForFreeRequests = value);
        AddCheckBox(builder, 11, "compute-for-total", DataStrings.BaseVoices_ComputeForTotal, null,
            () => Model.BaseVoice.ComputeForTotal, voice.ComputeForTotal, value => Model.BaseVoice.ComputeForTotal = value);
        AddCheckBox(builder, 12, "save-even-if-zero", DataStrings.BaseVoices_SaveEvenIfZero, null,
            () => Model.BaseVoice.SaveEvenIfZero, voice.SaveEvenIfZero, value => Model.BaseVoice.SaveEvenIfZero = value);
        AddCheckBox(builder, 13, "for-internal-use", DataStrings.BaseVoices_ForInternalUse, null,
            () => Model.BaseVoice.ForInternalUse, voice.ForInternalUse, value => Model.BaseVoice.ForInternalUse = value);
        AddCheckBox(builder, 14, "count-as-planned-working-time", DataStrings.BaseVoices_CountAsPlannedWorkingTime, null,
            () => Model.BaseVoice.CountAsPlannedWorkingTime, voice.CountAsPlannedWorkingTime, value => Model.BaseVoice.CountAsPlannedWorkingTime = value);

        builder.CloseElement();
    }

    private void RenderPayExportTab(RenderTreeBuilder builder)
    {
        var voice = Model.BaseVoice;

        builder.OpenElement(0, "fieldset");
        builder.AddAttribute(1, "class", FormCssClass);

        AddTextBox(builder, 2, "pay-code-1", DataStrings.BaseVoices_ExportPayCode1, null,
            () => Model.BaseVoice.ExportPayCode1, voice.ExportPayCode1, value => Model.BaseVoice.ExportPayCode1 = value);
        // Name and id are passed as the same string, so the CSS class and the IdProvider key match
        // for each export drop-down.
        AddDropDownList(builder, 3, "export-record-1", "export-record-1", ExportItemNumbers, DataStrings.BaseVoices_ExportRecord1,
            () => Model.BaseVoice.ExportRecord1, voice.ExportRecord1, value => Model.BaseVoice.ExportRecord1 = value);
        AddDropDownList(builder, 4, "export-group-1", "export-group-1", ExportItemNumbers, DataStrings.BaseVoices_ExportGroup1,
            () => Model.BaseVoice.ExportGroup1, voice.ExportGroup1, value => Model.BaseVoice.ExportGroup1 = value);

        AddTextBox(builder, 5, "pay-code-2", DataStrings.BaseVoices_ExportPayCode2, null,
            () => Model.BaseVoice.ExportPayCode2, voice.ExportPayCode2, value => Model.BaseVoice.ExportPayCode2 = value);
        AddDropDownList(builder, 6, "export-record-2", "export-record-2", ExportItemNumbers, DataStrings.BaseVoices_ExportRecord2,
            () => Model.BaseVoice.ExportRecord2, voice.ExportRecord2, value => Model.BaseVoice.ExportRecord2 = value);
        AddDropDownList(builder, 7, "export-group-2", "export-group-2", ExportItemNumbers, DataStrings.BaseVoices_ExportGroup2,
            () => Model.BaseVoice.ExportGroup2, voice.ExportGroup2, value => Model.BaseVoice.ExportGroup2 = value);

        // The numeric type is inferred from the bound property, so each numeric box is typed to
        // its own property.
        AddNumericTextBox(builder, 8, "export-value", DataStrings.BaseVoices_ExportValue, null,
            () => Model.BaseVoice.ExportValue, voice.ExportValue, value => Model.BaseVoice.ExportValue = value);
        AddNumericTextBox(builder, 9, "rate-value", DataStrings.BaseVoices_RateValue, null,
            () => Model.BaseVoice.RateValue, voice.RateValue, value => Model.BaseVoice.RateValue = value);
        AddDropDownList(builder, 10, "export-unit-type", "export-unit-type", VoiceExportUnitTypes, DataStrings.BaseVoices_ExportUnitType,
            () => Model.BaseVoice.ExportUnitType, voice.ExportUnitType, value => Model.BaseVoice.ExportUnitType = value);
        AddTextBox(builder, 11, "export-command-codes", DataStrings.BaseVoices_ExportCommandCodes, null,
            () => Model.BaseVoice.ExportCommandCodes, voice.ExportCommandCodes, value => Model.BaseVoice.ExportCommandCodes = value);

        builder.CloseElement();
    }

    private void RenderOtherSettingsTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "fieldset");
        builder.AddAttribute(1, "class", FormCssClass);

        // Options come from the totalizer definitions that Show loaded into the model.
        AddComboBox(builder, 2, "id-totalizer-definition-to-limit-absence-requests", Model.TotalizerDefinitions,
            DataStrings.BaseVoices_IdTotalizerDefinitionToLimitAbsenceRequests,
            () => Model.BaseVoice.IdTotalizerDefinitionToLimitAbsenceRequests,
            Model.BaseVoice.IdTotalizerDefinitionToLimitAbsenceRequests,
            value => Model.BaseVoice.IdTotalizerDefinitionToLimitAbsenceRequests = value);

        builder.CloseElement();
    }

    private void RenderAbsenceTab(RenderTreeBuilder builder)
    {
        var voice = Model.BaseVoice;

        builder.OpenElement(0, "fieldset");
        builder.AddAttribute(1, "class", FormCssClass);

        AddCheckBox(builder, 2, "priority-over-compensation", DataStrings.BaseVoices_PriorityOverCompensation, null,
            () => Model.BaseVoice.PriorityOverCompensation, voice.PriorityOverCompensation, value => Model.BaseVoice.PriorityOverCompensation = value);
        AddCheckBox(builder, 3, "for-parental-leave", DataStrings.BaseVoices_ForParentalLeave, null,
            () => Model.BaseVoice.ForParentalLeave, voice.ForParentalLeave, value => Model.BaseVoice.ForParentalLeave = value);
        // Only this numeric box gets a fixed width; the others pass null and keep the component
        // default.
        AddNumericTextBox(builder, 4, "justification-priority", DataStrings.BaseVoices_JustificationPriority, "100px",
            () => Model.BaseVoice.JustificationPriority, voice.JustificationPriority, value => Model.BaseVoice.JustificationPriority = value);

        builder.CloseElement();
    }

    private void RenderOvertimeTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "fieldset");
        builder.AddAttribute(1, "class", FormCssClass);

        // Options come from the base voice list loaded once in OnInitializedAsync.
        AddComboBox(builder, 2, "id-voice-for-overtime-not-authorized", BaseVoices,
            DataStrings.BaseVoices_IdVoiceForOvertimeNotAuthorized,
            () => Model.BaseVoice.IdVoiceForOvertimeNotAuthorized,
            Model.BaseVoice.IdVoiceForOvertimeNotAuthorized,
            value => Model.BaseVoice.IdVoiceForOvertimeNotAuthorized = value);

        builder.CloseElement();
    }

    // Field helpers

    private static void OpenField(RenderTreeBuilder builder, int sequence, string name)
    {
        // The region gives each field its own sequence scope, so every helper can reuse sequence
        // numbers 0 to 8 inside while the caller supplies a distinct outer number per field.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        // Each field wrapper gets a class built from its name, for example
        // "as-base-voice-edit-dialog__code".
        builder.AddAttribute(1, "class", $"as-base-voice-edit-dialog__{name}");
    }

    private static void CloseField(RenderTreeBuilder builder)
    {
        builder.CloseElement();
        builder.CloseRegion();
    }

    private void AddTextBox(RenderTreeBuilder builder, int sequence, string name, string label, int? maxLength,
        Expression<Func<string>> validate, string value, Action<string> valueChanged)
    {
        OpenField(builder, sequence, name);
        builder.OpenComponent<AsTextBox>(2);
        builder.AddAttribute(3, "Id", IdProvider.GetId(name));
        builder.AddAttribute(4, "Label", label);
        // MaxLength is added only when given; skipping sequence 5 is allowed because sequence
        // numbers only need to increase.
        if (maxLength.HasValue)
            builder.AddAttribute(5, "MaxLength", maxLength);
        builder.AddAttribute(6, "Validate", validate);
        builder.AddAttribute(7, "Value", value);
        builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
        builder.CloseComponent();
        CloseField(builder);
    }

    private void AddCheckBox(RenderTreeBuilder builder, int sequence, string name, string label, bool? enabled,
        Expression<Func<bool>> validate, bool value, Action<bool> valueChanged)
    {
        OpenField(builder, sequence, name);
        builder.OpenComponent<AsCheckBox>(2);
        builder.AddAttribute(3, "Id", IdProvider.GetId(name));
        // Enabled is added only when a flag is given, so a null leaves the checkbox at its default
        // state.
        if (enabled.HasValue)
            builder.AddAttribute(4, "Enabled", (object)enabled.Value);
        builder.AddAttribute(5, "Label", label);
        builder.AddAttribute(6, "Validate", validate);
        builder.AddAttribute(7, "Value", (object)value);
        builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
        builder.CloseComponent();
        CloseField(builder);
    }

    private void AddDropDownList<TItem, TValue>(RenderTreeBuilder builder, int sequence, string name, string id,
        IEnumerable<TItem> data, string label, Expression<Func<TValue>> validate, TValue value, Action<TValue> valueChanged)
    {
        OpenField(builder, sequence, name);
        builder.OpenComponent<AsDropDownList<TItem, TValue>>(2);
        // Ids come from the separate id argument rather than name, unlike the other helpers.
        builder.AddAttribute(3, "Id", IdProvider.GetId(id));
        builder.AddAttribute(4, "Data", data);
        builder.AddAttribute(5, "Label", label);
        builder.AddAttribute(6, "Validate", validate);
        builder.AddAttribute(7, "Value", value);
        builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
        builder.CloseComponent();
        CloseField(builder);
    }

    private void AddNumericTextBox<T>(RenderTreeBuilder builder, int sequence, string name, string label, string? width,
        Expression<Func<T>> validate, T value, Action<T> valueChanged)
    {
        OpenField(builder, sequence, name);
        builder.OpenComponent<AsNumericTextBox<T>>(2);
        builder.AddAttribute(3, "Id", IdProvider.GetId(name));
        builder.AddAttribute(4, "Label", label);
        builder.AddAttribute(5, "Validate", validate);
        // Width is added only when given, so null keeps the component default.
        if (width != null)
            builder.AddAttribute(6, "Width", width);
        builder.AddAttribute(7, "Value", value);
        builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
        builder.CloseComponent();
        CloseField(builder);
    }

    private void AddComboBox<TItem, TValue>(RenderTreeBuilder builder, int sequence, string name,
        IEnumerable<TItem> data, string label, Expression<Func<TValue>> validate, TValue value, Action<TValue> valueChanged)
    {
        OpenField(builder, sequence, name);
        builder.OpenComponent<AsComboBox<TItem, TValue>>(2);
        // Like the text and numeric helpers, the id key is the field name, so it also matches the
        // wrapper's CSS class.
        builder.AddAttribute(3, "Id", IdProvider.GetId(name));
        builder.AddAttribute(4, "Data", data);
        builder.AddAttribute(5, "Label", label);
        builder.AddAttribute(6, "Validate", validate);
        builder.AddAttribute(7, "Value", value);
        builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
        builder.CloseComponent();
        CloseField(builder);
    }
}
