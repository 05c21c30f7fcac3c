/*
 * Shows a modal form for adding or editing one clocking's time, direction, causal and job. Show
 * builds the option lists, wraps the clocking in a ClockingEditDialogModel that edits its own
 * copy, stores the callback and makes the dialog visible. Rendering nests the window, the edit
 * form and BuildForm, where the validator component's reference is captured into Validator.
 * ConfirmDialog uses that reference to validate before closing. Both confirm and cancel pass the
 * result and the model's clocking to the callback. OnAfterRender moves focus to the time picker
 * once after each Show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.JobsAndExpenses;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.ClockingEdit;

public class ClockingEditDialog : ComponentBase
{
    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = null!;
    
    [Inject]
    private IJobNamingService JobNamingService { get; set; } = null!;

    /// <summary>
    /// Awaited by CloseAndNotifyAsync; it receives the model's edited copy of the clocking, not the
    /// instance given to Show.
    /// </summary>
    private Func<DialogSaveComputeResult, Gallerio.Zenrinia.DomainModel.Attendance.Clocking2, Task>? _closeCallback;

    private IEnumerable<ValueLabelItem> ClockingCausals { get; set; } = Array.Empty<ValueLabelItem>();
    private IEnumerable<ValueLabelItem> Jobs { get; set; } = Array.Empty<ValueLabelItem>();

    private bool IsVisible { get; set; }
    private AsFluentValidator Validator { get; set; } = null!;
    private ClockingEditDialogModel Model { get; set; } = new(new Gallerio.Zenrinia.DomainModel.Attendance.Clocking2());

    /// <summary>
    /// Cleared by Show, so focus is applied on the first render after each Show rather than on
    /// every render.
    /// </summary>
    private bool _defaultFocusSet;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // The selector is built from the same IdProvider key ("timeClocking") that BuildForm
            // uses for the time picker's Id, so it targets that picker.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("timeClocking")}", true);
        }
    }

    /// <summary>
    /// Adapts the model's direction to the switch's bool: true is In, false is Out, and any
    /// direction other than In reads as false.
    /// </summary>
    private bool ClockingDirectionEnter
    {
        get => Model.Direction == Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2.In;
        set => Model.Direction = value
            ? Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2.In
            : Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2.Out;
    }

    private async Task ConfirmDialog(bool compute)
    {
        // If validation fails, the dialog stays open and the callback is not invoked. Validator is
        // assigned by the reference capture in BuildForm, so the form must have rendered first.
        if (!Validator.Context.Validate()) return;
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
        Hide();
        // Cancel also hands over Model.Clocking, so the caller decides whether to ignore the
        // edited copy.
        if (_closeCallback != null) await _closeCallback(result, Model.Clocking);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public async void Show
    (
        Gallerio.Zenrinia.DomainModel.Attendance.Clocking2 clocking,
        IEnumerable<Gallerio.Zenrinia.DomainModel.Attendance.ClockingCausal2> clockingCausals,
        IEnumerable<Gallerio.Zenrinia.DomainModel.Jobs.Job2> jobs,
        Func<DialogSaveComputeResult, Gallerio.Zenrinia.DomainModel.Attendance.Clocking2, Task>? closeCallback = null
    )
    {
        _defaultFocusSet = false;

        // Each lookup below indexes this map by job id to get the display name used for both
        // sorting and labels.
        var jobsNamesById = await JobNamingService.BuildJobNamesAsync(jobs);
        // Builds a two-level list: level-0 jobs sorted by name, each followed by its direct
        // children sorted by name. For example, roots Beta and Alpha, where Beta has children Zed
        // and Ant, give Alpha, Beta, Ant, Zed. Jobs deeper than one level below a root are not
        // listed. The final Select stays a deferred query, so it runs again each time Jobs is
        // enumerated while rendering.
        Jobs = jobs.Where(o => o.Level == 0).OrderBy(o => jobsNamesById[o.Id]).ToArray()
            .Select(rootJob => new List<Gallerio.Zenrinia.DomainModel.Jobs.Job2> { rootJob }
                .Concat(jobs.Where(o => o.IdParent == rootJob.Id).OrderBy(o => jobsNamesById[o.Id]).ToArray())).SelectMany(x => x)
            .Select(o => new ValueLabelItem(o.Id, jobsNamesById[o.Id]));

        // Causals are offered by description, ordered alphabetically by that label.
        ClockingCausals = clockingCausals.Select(o => new ValueLabelItem(o.Id, o.Description)).OrderBy(o => o.Label);

        IdProvider.Reset();
        // A fresh model per Show, so edits from a previous opening don't carry over.
        Model = new ClockingEditDialogModel(clocking);
        _closeCallback = closeCallback;
        IsVisible = true;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible) return;

        // The title and content are passed as render fragments, so BuildTitle and BuildContent run
        // inside the window's own rendering.
        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "clocking-edit-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "Title", new RenderFragment(BuildTitle));
        builder.AddAttribute(5, "Content", new RenderFragment(BuildContent));
        builder.CloseComponent();
    }

    private void BuildTitle(RenderTreeBuilder builder)
    {
        // "Add" is shown for new clockings (Id 0) and for clockings whose source is not Web;
        // "Edit" appears only for an existing Web clocking, matching the delete dialog's split
        // between deleting and hiding.
        builder.AddContent(0, Model.NewClocking || Model.Clocking.Source != Gallerio.Zenrinia.DomainModel.Attendance.ClockingSourceType2.Web
            ? AppStrings.ClockingEditDialog_TitleAdd
            : AppStrings.ClockingEditDialog_TitleEdit);
    }

    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(0);
        builder.AddAttribute(1, "Model", Model);
        builder.AddAttribute(2, "ChildContent", new RenderFragment(BuildForm));
        builder.CloseComponent();

        builder.OpenComponent<SaveComputeWindowButtons>(3);
        builder.AddAttribute(4, "OnClickSave", EventCallback.Factory.Create(this, () => ConfirmDialog(false)));
        builder.AddAttribute(5, "OnClickSaveAndCompute", EventCallback.Factory.Create(this, () => ConfirmDialog(true)));
        builder.AddAttribute(6, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    private void BuildForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(0);
        // Reassigns Validator on every render of the form; ConfirmDialog relies on this reference.
        builder.AddComponentReferenceCapture(1, component => Validator = (AsFluentValidator)component);
        builder.CloseComponent();

        builder.OpenElement(2, "fieldset");
        builder.AddAttribute(3, "class", "clocking-edit-dialog__form grid-form");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "clocking-edit-dialog__clocking-time");
        // Value expressions tell the edit form which model member each input is bound to.
        Expression<Func<DateTime>> clockingTimeExpression = () => Model.ClockingTime;
        builder.OpenComponent<TelerikTimePicker<DateTime>>(6);
        builder.AddAttribute(7, "Id", IdProvider.GetId("timeClocking"));
        builder.AddAttribute(8, "Value", Model.ClockingTime);
        builder.AddAttribute(9, "ValueExpression", clockingTimeExpression);
        // The picker's value is applied through OnChange and cast to DateTime. The model setter
        // keeps the clocking's original date and replaces only the time of day.
        builder.AddAttribute(10, "OnChange", EventCallback.Factory.Create<object>(this, value => Model.ClockingTime = (DateTime)value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "clocking-edit-dialog__clocking-direction as-switch-greenred");
        Expression<Func<bool>> directionExpression = () => ClockingDirectionEnter;
        builder.OpenComponent<TelerikSwitch<bool>>(13);
        builder.AddAttribute(14, "Width", "70px");
        builder.AddAttribute(15, "OnLabel", AppStrings.ClockingDirectionType_In);
        builder.AddAttribute(16, "OffLabel", AppStrings.ClockingDirectionType_Out);
        builder.AddAttribute(17, "Value", ClockingDirectionEnter);
        // Writes go through ClockingDirectionEnter, which sets both source and final direction on
        // the model.
        builder.AddAttribute(18, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => ClockingDirectionEnter = value));
        builder.AddAttribute(19, "ValueExpression", directionExpression);
        builder.CloseComponent();
        builder.CloseElement();

        // The causal field appears only when causals exist; otherwise IdClockingCausal keeps
        // whatever value the clocking already had.
        if (ClockingCausals.Any())
        {
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "clocking-edit-dialog__clocking-causal");
            builder.OpenElement(22, "label");
            builder.AddAttribute(23, "for", IdProvider.GetId("clockingCausals"));
            builder.AddContent(24, AppStrings.Commons_ClockingCausal);
            builder.CloseElement();
            Expression<Func<long>> causalExpression = () => Model.IdClockingCausal;
            builder.OpenComponent<TelerikComboBox<ValueLabelItem, long>>(25);
            builder.AddAttribute(26, "Id", IdProvider.GetId("clockingCausals"));
            builder.AddAttribute(27, "Data", ClockingCausals);
            builder.AddAttribute(28, "Filterable", true);
            builder.AddAttribute(29, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(30, "ValueField", "Value");
            builder.AddAttribute(31, "TextField", "Label");
            builder.AddAttribute(32, "Value", Model.IdClockingCausal);
            builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.IdClockingCausal = value));
            builder.AddAttribute(34, "ValueExpression", causalExpression);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // The job field appears only when at least one job survived the filtering in Show.
        if (Jobs.Any())
        {
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "clocking-edit-dialog__clocking-job");
            builder.OpenElement(37, "label");
            builder.AddAttribute(38, "for", IdProvider.GetId("jobs"));
            builder.AddContent(39, AppStrings.Commons_Job);
            builder.CloseElement();
            Expression<Func<long?>> jobExpression = () => Model.IdJob;
            // The value type is long?, so the job can be cleared, which stores null on the
            // clocking's data.
            builder.OpenComponent<TelerikComboBox<ValueLabelItem, long?>>(40);
            builder.AddAttribute(41, "Data", Jobs);
            builder.AddAttribute(42, "Filterable", true);
            builder.AddAttribute(43, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(44, "ValueField", "Value");
            builder.AddAttribute(45, "TextField", "Label");
            builder.AddAttribute(46, "Value", Model.IdJob);
            builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdJob = value));
            builder.AddAttribute(48, "ValueExpression", jobExpression);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
