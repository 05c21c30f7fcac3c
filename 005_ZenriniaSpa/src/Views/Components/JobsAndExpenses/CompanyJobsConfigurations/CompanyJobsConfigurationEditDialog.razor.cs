/*
 * Renders a modal dialog that edits the single company jobs configuration, building its UI in code
 * with RenderTreeBuilder. Show loads the configuration and the base voices from the shared state
 * services, wraps them in a CompanyJobsConfigurationEditDialogModel and only then makes the
 * component visible; BuildRenderTree emits nothing while hidden. The form has three tabs. The
 * first binds computation, rounding and approval settings straight to the configuration entity.
 * The second edits two lists of base voices for presence and overtime totals, and the third edits
 * an ordered list of job naming components. Button handlers change the model through the items
 * selected in grids whose component references are captured during rendering. ConfirmDialog
 * validates, copies the model's lists into the entity, saves it and hides the dialog; CancelDialog
 * asks for confirmation only when the validator context reports changes.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.CompanyJobsConfigurations;

/// <summary>
/// The component has no .razor markup of its own; everything is produced in BuildRenderTree and its
/// helper builders. Callers open it by calling Show on a captured reference.
/// </summary>
public class CompanyJobsConfigurationEditDialog : ComponentBase
{
    /// <summary>
    /// Set on the first OnAfterRender and never cleared in this class, so the focus request for the
    /// name input is sent once per component instance, not once per Show.
    /// </summary>
    private bool _defaultFocusSet;
    [Inject] private ILogger<CompanyJobsConfigurationEditDialog> Logger { get; set; }
    [Inject] private IAppCommonsService Commons { get; set; }
    [Inject] private IdProviderService IdProvider { get; set; }
    [Inject] private ICommonsJsInterop CommonsJs { get; set; }
    /// <summary>
    /// Supplies the configuration entities to edit (GetEntitiesAsync) and persists the edited one
    /// (SaveEntityAsync).
    /// </summary>
    [Inject] private CompanyJobsConfigurationSharedStateService CompanyJobsConfigurationState { get; set; }
    /// <summary>
    /// Supplies the base voices offered in both combo boxes of the totals tab.
    /// </summary>
    [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; }
    /// <summary>
    /// Gates all rendering: when false, BuildRenderTree returns before opening the window, so no
    /// dialog markup exists.
    /// </summary>
    private bool IsVisible { get; set; }
    /// <summary>
    /// Assigned by the reference capture in BuildForm, so it stays null until the form has rendered
    /// once; ConfirmDialog and CancelDialog dereference it without a check and rely on the dialog
    /// being visible.
    /// </summary>
    private AsFluentValidator Validator { get; set; }
    /// <summary>
    /// Starts as an empty model so a render before Show has something to bind to; SetupModelAsync
    /// replaces it with one built from loaded data.
    /// </summary>
    private CompanyJobsConfigurationEditDialogModel Model { get; set; } = new();
    /// <summary>
    /// Captured in BuildTotalsFromTimesheetTab; null until that grid is rendered, which is why
    /// every reader uses the null-conditional operator.
    /// </summary>
    private AsSimpleGrid<LongValueLabel> VoicesForPresenceTotalsSimpleGrid { get; set; }
    private AsSimpleGrid<LongValueLabel> VoicesForOvertimeTotalsSimpleGrid { get; set; }
    /// <summary>
    /// Its SelectedItem drives the delete, move-up and move-down handlers for naming components;
    /// HasSelection drives the enabled state of those buttons at render time.
    /// </summary>
    private AsSimpleGrid<TypedValueLabelItem<JobNamingComponent>> JobNamingComponentsSimpleGrid { get; set; }
    /// <summary>
    /// Each grid shows one column headed by a localized string; the cell text comes from the
    /// ItemTemplate that writes the item's Label.
    /// </summary>
    private AsSimpleColumn[] VoicesForPresenceSimpleGridColumns { get; set; } =
    {
        new(AppStrings.Commons_BaseVoice)
    };
    private AsSimpleColumn[] VoicesForOvertimeSimpleGridColumns { get; set; } =
    {
        new(AppStrings.Commons_BaseVoice)
    };
    private AsSimpleColumn[] JobNamingComponentsSimpleGridColumns { get; set; } =
    {
        new(AppStrings.Commons_Component)
    };

    /// <summary>
    /// Runs after every render, but the flag limits the focus call to the first one.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // The "#" prefix turns the generated id into a CSS id selector for the JS helper; the
            // id matches the one IdProvider returns for "name".
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
        }
    }

    /// <summary>
    /// Forces a re-render so the buttons whose IsEnabled reads
    /// JobNamingComponentsSimpleGrid.HasSelection pick up the new selection; those values are only
    /// read while building the tree.
    /// </summary>
    private void HandleSelectedItemChanged(TypedValueLabelItem<JobNamingComponent> item)
    {
        StateHasChanged();
    }

    /// <summary>
    /// Does nothing when the grid is not yet captured or nothing is selected; otherwise the model
    /// reorders its list by the selected component's value. The EventCallback created with this as
    /// receiver re-renders the component afterwards.
    /// </summary>
    private void HandleMoveUpJobNamingComponentButtonClicked()
    {
        if (JobNamingComponentsSimpleGrid?.SelectedItem?.Value is not null)
        {
            Model.MoveUpJobNamingComponent(JobNamingComponentsSimpleGrid.SelectedItem.Value);
        }
    }

    /// <summary>
    /// Mirror of the move-up handler, with the same null guard, moving the selected component one
    /// place later.
    /// </summary>
    private void HandleMoveDownJobNamingComponentButtonClicked()
    {
        if (JobNamingComponentsSimpleGrid?.SelectedItem?.Value is not null)
        {
            Model.MoveDownJobNamingComponent(JobNamingComponentsSimpleGrid.SelectedItem.Value);
        }
    }

    /// <summary>
    /// Removes the selected voice from the presence totals list, identified by the same Value field
    /// the grid uses as KeyField. With no selection it returns silently, which also covers the grid
    /// not being captured yet.
    /// </summary>
    private void HandleDeleteVoiceForPresenceButtonClicked()
    {
        var selected = VoicesForPresenceTotalsSimpleGrid?.SelectedItem;
        if (selected is null)
        {
            return;
        }

        Model.DeleteBaseVoiceForPresenceTotals(selected.Value.Value);
    }

    /// <summary>
    /// Same as the presence delete handler, but against the overtime grid and the overtime list in
    /// the model.
    /// </summary>
    private void HandleDeleteVoiceForOvertimeButtonClicked()
    {
        var selected = VoicesForOvertimeTotalsSimpleGrid?.SelectedItem;
        if (selected is null)
        {
            return;
        }

        Model.DeleteBaseVoiceForOvertimeTotals(selected.Value.Value);
    }

    /// <summary>
    /// Adds the id chosen in the presence combo box to the model's list. Clearing the combo value
    /// afterwards leaves the input empty, so a second click without a new choice returns at the
    /// null check instead of submitting the same id again.
    /// </summary>
    private void HandleAddVoiceForPresenceTotalsButtonClicked()
    {
        if (Model.IdBaseVoiceToAddForPresenceTotals is null)
        {
            return;
        }

        // The null check above makes this cast safe; for example, a chosen id of 42 becomes the
        // long 42 passed to the model.
        var value = (long) Model.IdBaseVoiceToAddForPresenceTotals;
        Model.AddIdBaseVoiceForPresenceTotals(value);
        Model.IdBaseVoiceToAddForPresenceTotals = null;
        // Re-renders so the grid shows the new voice and the combo shows the cleared value; the
        // delete handlers rely on the EventCallback re-render instead.
        StateHasChanged();
    }

    /// <summary>
    /// Overtime counterpart of the presence add handler: same null guard, cast, reset of the
    /// pending id and re-render.
    /// </summary>
    private void HandleAddVoiceForOvertimeTotalsButtonClicked()
    {
        if (Model.IdBaseVoiceToAddForOvertimeTotals is null)
        {
            return;
        }

        var value = (long) Model.IdBaseVoiceToAddForOvertimeTotals;
        Model.AddIdBaseVoiceForOvertimeTotals(value);
        Model.IdBaseVoiceToAddForOvertimeTotals = null;
        StateHasChanged();
    }

    /// <summary>
    /// Guard-then-act version of the naming component delete; returns when the grid reference, the
    /// selection or its value is null.
    /// </summary>
    private void HandleDeleteJobNamingComponentButtonClicked()
    {
        if (JobNamingComponentsSimpleGrid?.SelectedItem?.Value is null)
        {
            return;
        }

        Model.DeleteJobNamingComponent(JobNamingComponentsSimpleGrid.SelectedItem.Value);
    }

    /// <summary>
    /// Passes the drop-down's current value to the model as it is. Whatever rule applies to
    /// repeated components lives in AddJobNamingComponent.
    /// </summary>
    private void HandleAddJobNamingComponentButtonClicked()
    {
        var selected = Model.JobNamingComponentToAdd;
        Model.AddJobNamingComponent(selected);
    }

    /// <summary>
    /// OK handler. Validation runs first and leaves the dialog open on failure. Saving runs inside
    /// RunWaitAndCatchAsync, and a non-null result is treated as a failed save, so the dialog also
    /// stays open then. Only a null result closes it with Saved.
    /// </summary>
    private async void ConfirmDialog()
    {
        var validatorContext = Validator.Context;
        var isValid = validatorContext.Validate();

        if (!isValid)
        {
            return;
        }

        var savingResult = await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () =>
            {
                // Must precede the save: the list edits live in the model until this call copies
                // them onto the configuration entity that SaveEntityAsync persists.
                Model.SaveDataToConfiguration();
                await CompanyJobsConfigurationState.SaveEntityAsync(Model.CompanyJobsConfiguration);
            });
        if (savingResult is not null)
        {
            return;
        }

        Close(DialogClosedResult.Saved);
    }

    /// <summary>
    /// Cancel handler. An unmodified form closes at once. Otherwise closing is deferred to the
    /// callback of the unsaved-changes confirmation, so refusing it keeps the dialog and its edits.
    /// </summary>
    private void CancelDialog()
    {
        if (!Validator.Context.IsModified())
        {
            Close(DialogClosedResult.Cancel);
        }
        else
        {
            Commons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                Close(DialogClosedResult.Cancel);
            });
        }
    }

    /// <summary>
    /// Every exit path goes through here; the result value is not used by the code in this class,
    /// which just hides the dialog.
    /// </summary>
    private void Close(DialogClosedResult result)
    {
        Hide();
    }

    private void Hide()
    {
        IsVisible = false;
        // Needed because Hide can run outside a UI event, for example from the confirmation
        // callback, so no automatic re-render follows.
        StateHasChanged();
    }

    /// <summary>
    /// Loads the configurations and takes the only one; Single throws when there are none or more
    /// than one, and that exception reaches the catch in Show. The base voices are turned into
    /// value/label pairs for the combo boxes, and a fresh model is built from both.
    /// </summary>
    private async Task SetupModelAsync()
    {
        var companyJobsConfigurations = await CompanyJobsConfigurationState.GetEntitiesAsync();
        var companyJobsConfiguration = companyJobsConfigurations.Single();

        var baseVoices = (await BaseVoicesState.GetEntitiesAsync()).ToValueLabels(false);

        Model = new CompanyJobsConfigurationEditDialogModel(companyJobsConfiguration, baseVoices);
    }

    /// <summary>
    /// Entry point for callers. The model is built before IsVisible is set, so the first visible
    /// render already has loaded data. If loading fails, the error is logged and the dialog stays
    /// hidden instead of opening empty.
    /// </summary>
    public async void Show()
    {
        try
        {
            await SetupModelAsync();
            IsVisible = true;
            StateHasChanged();
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Opening Company jobs configuration edit dialog");
        }
    }

    /// <summary>
    /// Sequence numbers are fixed literals for Blazor's diffing. Each helper builder restarts at 0
    /// because every RenderFragment gets its own builder frame range.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-company-jobs-configuration-edit-dialog");
        // Always true here, since the method returns early when hidden; hiding therefore removes
        // the window from the tree rather than toggling this attribute.
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "Title", (RenderFragment) (title =>
        {
            title.AddContent(0, MainStrings.CompanyJobsConfigurationEditDialog_Title);
        }));
        // The content is a method group, so it is rebuilt from the current Model and grid
        // references every time the window renders its content.
        builder.AddAttribute(5, "Content", (RenderFragment) BuildContent);
        builder.CloseComponent();
    }

    /// <summary>
    /// Puts the form and the standard OK/Cancel buttons in the window body; the buttons sit outside
    /// the form, so OK goes through ConfirmDialog's explicit validation rather than a form submit.
    /// </summary>
    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(0);
        builder.AddAttribute(1, "Model", Model);
        builder.AddAttribute(2, "ChildContent", (RenderFragment) BuildForm);
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(3);
        builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    /// <summary>
    /// The validator is placed inside the edit form so it joins that form's context; the reference
    /// capture is what fills Validator. PersistTabContent keeps the tabs' content rendered when
    /// switching tabs, so grid references and inputs on hidden tabs persist.
    /// </summary>
    private void BuildForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(0);
        builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator) value);
        builder.CloseComponent();

        builder.OpenComponent<TelerikTabStrip>(2);
        builder.AddAttribute(3, "Class", "as-tab-strip");
        builder.AddAttribute(4, "PersistTabContent", true);
        builder.AddAttribute(5, "ChildContent", (RenderFragment) (tabs =>
        {
            tabs.OpenComponent<TabStripTab>(0);
            tabs.AddAttribute(1, "Title", DataStrings.Jobs);
            tabs.AddAttribute(2, "ChildContent", (RenderFragment) BuildJobsTab);
            tabs.CloseComponent();

            tabs.OpenComponent<TabStripTab>(3);
            tabs.AddAttribute(4, "Title", MainStrings.CompanyJobsConfigurationEditDialog_JobsTab_TotalsFromTimesheet);
            tabs.AddAttribute(5, "ChildContent", (RenderFragment) BuildTotalsFromTimesheetTab);
            tabs.CloseComponent();

            tabs.OpenComponent<TabStripTab>(6);
            tabs.AddAttribute(7, "Title", MainStrings.CompanyJobsConfigurationEditDialog_JobsTab_JobLists);
            tabs.AddAttribute(8, "ChildContent", (RenderFragment) BuildJobListsTab);
            tabs.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Every control on this tab reads and writes the configuration entity held by the model
    /// directly, so these edits change the entity as soon as they are made, unlike the lists on the
    /// other tabs, which wait for SaveDataToConfiguration.
    /// </summary>
    private void BuildJobsTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "fieldset");
        builder.AddAttribute(1, "class", "as-company-jobs-configuration-edit-dialog__form grid-form");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-company-jobs-configuration-edit-dialog__job-computation-mode");
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<JobComputationMode>, JobComputationMode>>(4);
        builder.AddAttribute(5, "Id", IdProvider.GetId("job-computation-mode"));
        builder.AddAttribute(6, "Data", Model.JobComputationModes);
        builder.AddAttribute(7, "Label", DataStrings.CompanyJobsConfiguration_JobComputationMode);
        // The expression names the bound property so the edit form can associate validation
        // messages and modification tracking with it.
        builder.AddAttribute(8, "ValueExpression", (Expression<Func<JobComputationMode>>) (() => Model.CompanyJobsConfiguration.JobComputationMode));
        builder.AddAttribute(9, "Value", Model.CompanyJobsConfiguration.JobComputationMode);
        builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<JobComputationMode>(this, value => Model.CompanyJobsConfiguration.JobComputationMode = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "as-company-jobs-configuration-edit-dialog__job-clocking-computation-mode");
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<JobClockingComputationMode>, JobClockingComputationMode>>(13);
        builder.AddAttribute(14, "Data", Model.JobClockingComputationModes);
        builder.AddAttribute(15, "Label", DataStrings.CompanyJobsConfiguration_JobClockingComputationMode);
        builder.AddAttribute(16, "ValueExpression", (Expression<Func<JobClockingComputationMode>>) (() => Model.CompanyJobsConfiguration.JobClockingComputationMode));
        builder.AddAttribute(17, "Value", Model.CompanyJobsConfiguration.JobClockingComputationMode);
        builder.AddAttribute(18, "ValueChanged", EventCallback.Factory.Create<JobClockingComputationMode>(this, value => Model.CompanyJobsConfiguration.JobClockingComputationMode = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "as-company-jobs-configuration-edit-dialog__job-times-rounding-title");
        builder.OpenComponent<AsLabel>(21);
        builder.AddAttribute(22, "Label", MainStrings.CompanyJobsConfigurationEditDialog_JobsTimesRoundingTitle);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "as-company-jobs-configuration-edit-dialog__jobs-result-rounding-type");
        // Rounding type, interval and tolerance are three separate fields grouped under the
        // rounding title rendered just above.
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<ClockingRoundingType2>, ClockingRoundingType2>>(25);
        builder.AddAttribute(26, "Id", IdProvider.GetId("jobs-result-rounding-type"));
        builder.AddAttribute(27, "Data", Model.JobResultRoundingTypes);
        builder.AddAttribute(28, "Label", AppStrings.Commons_Type);
        builder.AddAttribute(29, "ValueExpression", (Expression<Func<ClockingRoundingType2>>) (() => Model.CompanyJobsConfiguration.JobsResultRoundingType));
        builder.AddAttribute(30, "Value", Model.CompanyJobsConfiguration.JobsResultRoundingType);
        builder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<ClockingRoundingType2>(this, value => Model.CompanyJobsConfiguration.JobsResultRoundingType = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "as-company-jobs-configuration-edit-dialog__jobs-result-rounding-interval");
        // Integer inputs; any range limits on interval and tolerance are left to the validator,
        // not enforced here.
        builder.OpenComponent<AsNumericTextBox<int>>(34);
        builder.AddAttribute(35, "Id", IdProvider.GetId("jobs-result-rounding-interval"));
        builder.AddAttribute(36, "Label", AppStrings.Commons_Interval);
        builder.AddAttribute(37, "Validate", (Expression<Func<int>>) (() => Model.CompanyJobsConfiguration.JobsResultRoundingInterval));
        builder.AddAttribute(38, "Value", Model.CompanyJobsConfiguration.JobsResultRoundingInterval);
        builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.CompanyJobsConfiguration.JobsResultRoundingInterval = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "as-company-jobs-configuration-edit-dialog__jobs-result-rounding-tolerance");
        builder.OpenComponent<AsNumericTextBox<int>>(42);
        builder.AddAttribute(43, "Id", IdProvider.GetId("jobs-result-rounding-tolerance"));
        builder.AddAttribute(44, "Label", AppStrings.Commons_Tolerance);
        builder.AddAttribute(45, "Validate", (Expression<Func<int>>) (() => Model.CompanyJobsConfiguration.JobsResultRoundingTolerance));
        builder.AddAttribute(46, "Value", Model.CompanyJobsConfiguration.JobsResultRoundingTolerance);
        builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.CompanyJobsConfiguration.JobsResultRoundingTolerance = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "as-company-jobs-configuration-edit-dialog__jobs-approval-title");
        builder.OpenComponent<AsLabel>(50);
        builder.AddAttribute(51, "Label", MainStrings.CompanyJobsConfigurationEditDialog_JobsApproval);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(52, "div");
        builder.AddAttribute(53, "class", "as-company-jobs-configuration-edit-dialog__approval-hierarchy");
        // The approval hierarchy is chosen from Model.EmployeesHierarchies and stored in
        // ApprovalHyerarchy on the entity.
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<EmployeesHyerarchy2>, EmployeesHyerarchy2>>(54);
        builder.AddAttribute(55, "Id", IdProvider.GetId("approval-hierarchy"));
        builder.AddAttribute(56, "Data", Model.EmployeesHierarchies);
        builder.AddAttribute(57, "Label", DataStrings.CompanyJobsConfigurations_ApprovalHierarchy);
        builder.AddAttribute(58, "ValueExpression", (Expression<Func<EmployeesHyerarchy2>>) (() => Model.CompanyJobsConfiguration.ApprovalHyerarchy));
        builder.AddAttribute(59, "Value", Model.CompanyJobsConfiguration.ApprovalHyerarchy);
        builder.AddAttribute(60, "ValueChanged", EventCallback.Factory.Create<EmployeesHyerarchy2>(this, value => Model.CompanyJobsConfiguration.ApprovalHyerarchy = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Two mirrored panels, one for presence totals and one for overtime totals. Each has a combo
    /// box holding a pending id, an add button, a delete button enabled by the grid's selection,
    /// and a grid listing the chosen voices.
    /// </summary>
    private void BuildTotalsFromTimesheetTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-company-jobs-configuration-edit-dialog__attendance-base-voices");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-company-jobs-configuration-edit-dialog__attendance-base-voices-title");
        builder.OpenComponent<AsLabel>(4);
        builder.AddAttribute(5, "Label", MainStrings.CompanyJobsConfigurationEditDialog_AdditionalVoicesForTotalsTitle);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "as-company-jobs-configuration-edit-dialog__attendance-base-voices-selection");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "as-company-jobs-configuration-edit-dialog__for-presence");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "as-company-jobs-configuration-edit-dialog__for-presence-title");
        builder.OpenComponent<AsLabel>(12);
        builder.AddAttribute(13, "Label", MainStrings.CompanyJobsConfigurationEditDialog_ForAttendanceTotal);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "as-company-jobs-configuration-edit-dialog__for-presence-add-new");
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "as-company-jobs-configuration-edit-dialog__for-presence-add-new-input");
        // The chosen value is kept in the model as a nullable id, separate from the list, until
        // the add button moves it into the list.
        builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(18);
        builder.AddAttribute(19, "Data", Model.BaseVoices);
        builder.AddAttribute(20, "Value", Model.IdBaseVoiceToAddForPresenceTotals);
        builder.AddAttribute(21, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdBaseVoiceToAddForPresenceTotals = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "as-company-jobs-configuration-edit-dialog__for-presence-add-delete-button");
        builder.OpenComponent<AsButton>(24);
        builder.AddAttribute(25, "IconClass", CssClasses.Info("fas fa-arrow-down"));
        builder.AddAttribute(26, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddVoiceForPresenceTotalsButtonClicked));
        builder.CloseComponent();
        builder.OpenComponent<AsButton>(27);
        builder.AddAttribute(28, "IconClass", "fas fa-trash-alt as-color-danger");
        // Read only while building the tree, so it is false on the first render, when the grid is
        // not yet captured, and updates on the re-render triggered by SelectedItemChanged.
        builder.AddAttribute(29, "IsEnabled", VoicesForPresenceTotalsSimpleGrid?.HasSelection ?? false);
        builder.AddAttribute(30, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleDeleteVoiceForPresenceButtonClicked));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "as-company-jobs-configuration-edit-dialog__for-presence-totals-list");
        builder.OpenComponent<AsSimpleGrid<LongValueLabel>>(33);
        builder.AddAttribute(34, "Columns", VoicesForPresenceSimpleGridColumns);
        builder.AddAttribute(35, "Items", Model.VoicesForPresenceTotals);
        // Rows are keyed by the voice id, which is also the value the delete handler passes to the
        // model.
        builder.AddAttribute(36, "KeyField", "Value");
        // Re-renders on selection change solely so the delete button's IsEnabled is recomputed.
        builder.AddAttribute(37, "SelectedItemChanged", EventCallback.Factory.Create<LongValueLabel>(this, StateHasChanged));
        builder.AddAttribute(38, "ShowToolbar", false);
        builder.AddAttribute(39, "ItemTemplate", (RenderFragment<SimpleGridItemContext<LongValueLabel>>) (context => item =>
        {
            item.AddContent(0, context.Item.Label);
        }));
        // Captures the grid so the delete handler and the IsEnabled check can read its selection.
        builder.AddComponentReferenceCapture(40, value => VoicesForPresenceTotalsSimpleGrid = (AsSimpleGrid<LongValueLabel>) value);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        // Same structure as the presence panel with its own sequence numbers; only the bound list,
        // pending id and handlers differ.
        builder.OpenElement(41, "div");
        builder.AddAttribute(42, "class", "as-company-jobs-configuration-edit-dialog__for-overtime");

        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "as-company-jobs-configuration-edit-dialog__for-overtime-title");
        builder.OpenComponent<AsLabel>(45);
        builder.AddAttribute(46, "Label", MainStrings.CompanyJobsConfigurationEditDialog_ForOvertimeTotal);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "as-company-jobs-configuration-edit-dialog__for-overtime-add-new");
        builder.OpenElement(49, "div");
        builder.AddAttribute(50, "class", "as-company-jobs-configuration-edit-dialog__for-overtime-add-new-input");
        builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(51);
        builder.AddAttribute(52, "Data", Model.BaseVoices);
        builder.AddAttribute(53, "Value", Model.IdBaseVoiceToAddForOvertimeTotals);
        builder.AddAttribute(54, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdBaseVoiceToAddForOvertimeTotals = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "as-company-jobs-configuration-edit-dialog__for-overtime-add-delete-button");
        builder.OpenComponent<AsButton>(57);
        builder.AddAttribute(58, "IconClass", CssClasses.Info("fas fa-arrow-down"));
        builder.AddAttribute(59, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddVoiceForOvertimeTotalsButtonClicked));
        builder.CloseComponent();
        builder.OpenComponent<AsButton>(60);
        builder.AddAttribute(61, "IconClass", "fas fa-trash-alt as-color-danger");
        builder.AddAttribute(62, "IsEnabled", VoicesForOvertimeTotalsSimpleGrid?.HasSelection ?? false);
        builder.AddAttribute(63, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleDeleteVoiceForOvertimeButtonClicked));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(64, "div");
        builder.AddAttribute(65, "class", "as-company-jobs-configuration-edit-dialog__for-overtime-totals-list");
        builder.OpenComponent<AsSimpleGrid<LongValueLabel>>(66);
        builder.AddAttribute(67, "Columns", VoicesForOvertimeSimpleGridColumns);
        builder.AddAttribute(68, "Items", Model.VoicesForOvertimeTotals);
        builder.AddAttribute(69, "KeyField", "Value");
        builder.AddAttribute(70, "SelectedItemChanged", EventCallback.Factory.Create<LongValueLabel>(this, StateHasChanged));
        builder.AddAttribute(71, "ShowToolbar", false);
        builder.AddAttribute(72, "ItemTemplate", (RenderFragment<SimpleGridItemContext<LongValueLabel>>) (context => item =>
        {
            item.AddContent(0, context.Item.Label);
        }));
        builder.AddComponentReferenceCapture(73, value => VoicesForOvertimeTotalsSimpleGrid = (AsSimpleGrid<LongValueLabel>) value);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Edits the ordered list of job naming components: a drop-down picks one to add, a grid shows
    /// the chosen ones in model order, and side buttons delete or move the selected entry.
    /// </summary>
    private void BuildJobListsTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-company-jobs-configuration-edit-dialog__jobs-lists");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-company-jobs-configuration-edit-dialog__job-description-items");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "as-company-jobs-configuration-edit-dialog__job-description-items-title");
        builder.OpenComponent<AsLabel>(6);
        builder.AddAttribute(7, "Label", MainStrings.CompanyJobsConfigurationEditDialog_JobDescriptionComponents);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "as-company-jobs-configuration-edit-dialog__job-naming-component-add-new");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "as-company-jobs-configuration-edit-dialog__job-naming-component-add-new-input");
        // Offers Model.JobNamingComponents; the current pick is held in JobNamingComponentToAdd
        // until the add button is clicked.
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<JobNamingComponent>, JobNamingComponent>>(12);
        builder.AddAttribute(13, "Data", Model.JobNamingComponents);
        builder.AddAttribute(14, "Value", Model.JobNamingComponentToAdd);
        builder.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<JobNamingComponent>(this, value => Model.JobNamingComponentToAdd = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "as-company-jobs-configuration-edit-dialog__job-naming-component-buttons");
        builder.OpenComponent<AsButton>(18);
        builder.AddAttribute(19, "IconClass", CssClasses.Info("fas fa-arrow-down"));
        builder.AddAttribute(20, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddJobNamingComponentButtonClicked));
        builder.CloseComponent();
        builder.OpenComponent<AsButton>(21);
        builder.AddAttribute(22, "IconClass", "fas fa-trash-alt as-color-danger");
        builder.AddAttribute(23, "IsEnabled", JobNamingComponentsSimpleGrid?.HasSelection ?? false);
        builder.AddAttribute(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleDeleteJobNamingComponentButtonClicked));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "as-company-jobs-configuration-edit-dialog__job-naming-components-list");
        builder.OpenComponent<AsSimpleGrid<TypedValueLabelItem<JobNamingComponent>>>(27);
        builder.AddAttribute(28, "Columns", JobNamingComponentsSimpleGridColumns);
        // Displays the model's list in its stored order; moving up or down reorders that list, and
        // the grid shows the new order on the next render.
        builder.AddAttribute(29, "Items", Model.SelectedJobNamingComponents);
        builder.AddAttribute(30, "KeyField", "Value");
        // Uses the named handler rather than StateHasChanged directly, but the effect is the same:
        // refreshing the enabled state of the delete and sort buttons.
        builder.AddAttribute(31, "SelectedItemChanged", EventCallback.Factory.Create<TypedValueLabelItem<JobNamingComponent>>(this, HandleSelectedItemChanged));
        builder.AddAttribute(32, "ShowToolbar", false);
        builder.AddAttribute(33, "ItemTemplate", (RenderFragment<SimpleGridItemContext<TypedValueLabelItem<JobNamingComponent>>>) (context => item =>
        {
            item.AddContent(0, context.Item.Label);
        }));
        builder.AddComponentReferenceCapture(34, value => JobNamingComponentsSimpleGrid = (AsSimpleGrid<TypedValueLabelItem<JobNamingComponent>>) value);
        builder.CloseComponent();

        builder.OpenElement(35, "div");
        // Both sort buttons share the selection-based IsEnabled check with the delete button, and
        // their handlers guard against a missing selection as well.
        builder.AddAttribute(36, "class", "as-company-jobs-configuration-edit-dialog__job-naming-component-sort-buttons");
        builder.OpenComponent<AsButton>(37);
        builder.AddAttribute(38, "IconClass", CssClasses.Info("fas fa-arrow-up"));
        builder.AddAttribute(39, "IsEnabled", JobNamingComponentsSimpleGrid?.HasSelection ?? false);
        builder.AddAttribute(40, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleMoveUpJobNamingComponentButtonClicked));
        builder.CloseComponent();
        builder.OpenComponent<AsButton>(41);
        builder.AddAttribute(42, "IconClass", CssClasses.Info("fas fa-arrow-down"));
        builder.AddAttribute(43, "IsEnabled", JobNamingComponentsSimpleGrid?.HasSelection ?? false);
        builder.AddAttribute(44, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleMoveDownJobNamingComponentButtonClicked));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();
    }
}
