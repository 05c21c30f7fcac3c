/*
 * Shows a modal dialog in which the user picks employee tasks and chooses whether to add to or
 * replace the current selection. The user also ticks whether work risks, protection devices or
 * both are taken. Show loads the tasks from the shared state service, preselects the employee's
 * own tasks and renders the window, and OnAfterRender then focuses the task selector once per
 * opening. On OK, after validation, CloseAndNotify gathers the risk and device ids from the chosen
 * tasks into a RisksAndDevicesSelectionResult. It passes that result, with the close result, to
 * the Closed parameter; Cancel passes a null selection instead.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Model.HR.Dialogs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Extensions;
using RisksAndDevicesFromEmployeeOperation = Zenrinia.Spa.Model.HR.Dialogs.RisksAndDevicesFromEmployeeTaskDialog.RisksAndDevicesFromEmployeeOperation;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeRisksAndDevices;

public class RisksAndDevicesFromEmployeeTaskDialog : ComponentBase
{
    /// <summary>
    /// Show clears this flag and the next render sets it, so focus moves to the task selector once
    /// per opening rather than on every render.
    /// </summary>
    private bool _defaultFocusSet;

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }

    [Inject]
    private EmployeeTasksSharedStateService EmployeeTasksState { get; set; }

    [Parameter]
    public Action<DialogClosedResult, RisksAndDevicesSelectionResult> Closed { get; set; }

    private RisksAndDevicesFromEmployeeTaskDialogModel Model { get; set; } = new();

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // Uses the same id key as the multi-select in BuildForm, so the selector points at
            // that control's input.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("id-employee-tasks")}", true);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing is rendered while hidden, so the validator reference is set only after the
        // dialog has been shown.
        if (!IsVisible) return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-risks-and-devices-from-employee-task-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "Title", (RenderFragment)(title => title.AddContent(5, MainStrings.EmployeeRisksAndDevices_SetFromEmployeeTask)));
        builder.AddAttribute(6, "Content", (RenderFragment)(content =>
        {
            content.OpenComponent<AsEditForm>(7);
            content.AddAttribute(8, "Model", Model);
            content.AddAttribute(9, "ChildContent", (RenderFragment)BuildForm);
            content.CloseComponent();

            content.OpenComponent<DefaultWindowButtons>(49);
            content.AddAttribute(50, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            content.AddAttribute(51, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(10);
        builder.AddComponentReferenceCapture(11, validator => Validator = (AsFluentValidator)validator);
        builder.CloseComponent();

        builder.OpenElement(13, "fieldset");
        builder.AddAttribute(14, "class", "as-risks-and-devices-from-employee-task-dialog__form grid-form");

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "as-risks-and-devices-from-employee-task-dialog__employee-task-selection");
        builder.OpenComponent<AsCheckedMultiSelect<LongValueLabel, long>>(17);
        builder.AddAttribute(18, "Id", IdProvider.GetId("id-employee-tasks"));
        builder.AddAttribute(19, "Items", Model.EmployeeTasks);
        builder.AddAttribute(20, "Label", DataStrings.Employees_IdEmployeeTasks);
        builder.AddAttribute(22, "Validate", (Expression<Func<List<long>>>)(() => Model.IdSelectedEmployeeTasks));
        builder.AddAttribute(23, "Values", Model.IdSelectedEmployeeTasks);
        builder.AddAttribute(24, "ValuesChanged", EventCallback.Factory.Create<List<long>>(this, value => Model.IdSelectedEmployeeTasks = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "as-risks-and-devices-from-employee-task-dialog__operation");
        // The radio group switches RequestedOperation between Add and Replace, the two entries the
        // model builds.
        builder.OpenComponent<AsRadioGroup<TypedValueLabelItem<RisksAndDevicesFromEmployeeOperation>, RisksAndDevicesFromEmployeeOperation>>(28);
        builder.AddAttribute(29, "Items", Model.Operations);
        builder.AddAttribute(30, "Value", Model.RequestedOperation);
        builder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<RisksAndDevicesFromEmployeeOperation>(this, value => Model.RequestedOperation = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "as-risks-and-devices-from-employee-task-dialog__object-types");

        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "as-risks-and-devices-from-employee-task-dialog__work-risk-object-type");
        builder.OpenComponent<AsCheckBox>(37);
        builder.AddAttribute(38, "Label", DataStrings.WorkRisks);
        builder.AddAttribute(39, "Value", Model.SelectWorkRisks);
        builder.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.SelectWorkRisks = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "as-risks-and-devices-from-employee-task-dialog__protection-device-object-types");
        builder.OpenComponent<AsCheckBox>(44);
        builder.AddAttribute(45, "Label", DataStrings.ProtectionDevices);
        builder.AddAttribute(46, "Value", Model.SelectProtectionDevices);
        builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.SelectProtectionDevices = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();
    }

    private void ConfirmDialog()
    {
        // Invalid input keeps the dialog open and sends nothing to Closed.
        if (!Validator.Context.Validate()) return;
        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        CloseAndNotify(DialogClosedResult.Cancel);
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // Stays null on cancel, so the Closed handler receives null instead of a selection.
        RisksAndDevicesSelectionResult dialogResult = null;

        if (result == DialogClosedResult.Saved)
        {
            dialogResult = new RisksAndDevicesSelectionResult
            {
                ReplaceExistingSelection = Model.RequestedOperation == RisksAndDevicesFromEmployeeOperation.Replace,
                ProcessProtectionDevices = Model.SelectProtectionDevices,
                ProcessWorkRisks = Model.SelectWorkRisks
            };

            // Keeps only items whose value is one of the selected ids and skips items with no
            // value. It then reads the EmployeeTask2 stored in each item's tag.
            var employeeTasks = Model.EmployeeTasks.Where(o => o.Value.HasValue && Model.IdSelectedEmployeeTasks.Contains(o.Value.Value)).Select(o => o.GetTag<EmployeeTask2>()).ToArray();

            var idWorkRisks = new List<long>();
            var idProtectionDevices = new List<long>();

            foreach (var employeeTask in employeeTasks)
            {
                var etWorkRisks = employeeTask.GetWorkRisks();

                foreach (var etWorkRisk in etWorkRisks)
                {
                    // Work risks are merged as a set: an id shared by several tasks appears once,
                    // in the order it was first met.
                    if(!idWorkRisks.Contains(etWorkRisk))
                    {
                        idWorkRisks.Add(etWorkRisk);
                    }
                }

                var protectionDevs = employeeTask.GetProtectionDevices();

                // Protection devices keep repeats, taking for each device the largest count any
                // single task lists rather than the sum. For example, task A lists devices 5, 5, 7
                // and task B lists 5, 9. After A the list is 5, 5, 7. For B, device 5 already
                // appears twice against a need of one, so only 9 is added, giving 5, 5, 7, 9.
                foreach (var kv in protectionDevs.GroupBy(id => id).ToDictionary(o => o.Key, o => o.Count()))
                {
                    var countSelected = idProtectionDevices.Count(id => id == kv.Key);

                    if(countSelected < kv.Value)
                    {
                        for (int i = 0; i < (kv.Value - countSelected); i++)
                        {
                            idProtectionDevices.Add(kv.Key);
                        }
                    }
                }
            }

            // Ids are gathered for both kinds whatever the checkboxes say; a kind left unticked
            // keeps the empty default sequence in the result.
            if(Model.SelectWorkRisks)
            {
                dialogResult.IdWorkRisks = idWorkRisks;
            }
            if(Model.SelectProtectionDevices)
            {
                dialogResult.IdProtectionDevices = idProtectionDevices;
            }
        }

        // The window is hidden before Closed runs, so the handler sees the dialog already closed.
        Hide();
        Closed?.Invoke(result, dialogResult);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// The caller does not wait for this method; the window appears only after the task entities
    /// have been fetched.
    /// </summary>
    public async void Show(Employee2 employee)
    {
        // Clearing the flag and resetting the id provider before the new render lets OnAfterRender
        // focus the freshly rendered selector.
        _defaultFocusSet = false;
        IdProvider.Reset();

        var employeeTasks = await EmployeeTasksState.GetEntitiesAsync();

        // The new model preselects the employee's current tasks and restores the defaults: both
        // kinds ticked and Replace chosen.
        Model = new RisksAndDevicesFromEmployeeTaskDialogModel(employee, employeeTasks);

        IsVisible = true;
        StateHasChanged();
    }
}

public class RisksAndDevicesFromEmployeeTaskDialogModel
{
    private readonly string _employeeTasksNames = string.Empty;

    /// <summary>
    /// The parameterless form gives an empty task list for the initial model, which is never
    /// rendered because Show replaces it first.
    /// </summary>
    public RisksAndDevicesFromEmployeeTaskDialogModel()
    {
        EmployeeTasks = Enumerable.Empty<LongValueLabel>();
    }

    public RisksAndDevicesFromEmployeeTaskDialogModel(Employee2 employee, IEnumerable<EmployeeTask2> employeeTasks)
    {
        // CloseAndNotify expects each resulting item's tag to hold its EmployeeTask2.
        EmployeeTasks = employeeTasks.ToValueLabels();
        IdSelectedEmployeeTasks = employee.GetTasks();
    }

    public string EmployeeTaskName
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_employeeTasksNames)) return $"[{AppStrings.EmployeeTask_None}]";
            return _employeeTasksNames;
        }
    }

    /// <summary>
    /// Initialized so that the multi-select and the filter in CloseAndNotify get a list from a
    /// freshly built model.
    /// </summary>
    public List<long> IdSelectedEmployeeTasks { get; set; } = new();

    public IEnumerable<LongValueLabel> EmployeeTasks { get; init; }

    public bool SelectWorkRisks { get; set; } = true;
    public bool SelectProtectionDevices { get; set; } = true;

    public IEnumerable<TypedValueLabelItem<RisksAndDevicesFromEmployeeOperation>> Operations { get; } = new List<TypedValueLabelItem<RisksAndDevicesFromEmployeeOperation>>
    {
        new(RisksAndDevicesFromEmployeeOperation.Add, AppStrings.Button_Add),
        new(RisksAndDevicesFromEmployeeOperation.Replace, AppStrings.Button_Replace)
    };

    /// <summary>
    /// Replace is the default, and CloseAndNotify turns it into ReplaceExistingSelection being
    /// true.
    /// </summary>
    public RisksAndDevicesFromEmployeeOperation RequestedOperation { get; set; } = RisksAndDevicesFromEmployeeOperation.Replace;
}

/// <summary>
/// Carries the choice back to the Closed handler: the process flags mirror the checkboxes, and the
/// id lists stay empty for any kind left unticked.
/// </summary>
public class RisksAndDevicesSelectionResult
{
    public bool ReplaceExistingSelection { get; set; }

    public bool ProcessWorkRisks { get; set; }
    public bool ProcessProtectionDevices { get; set; }

    public IEnumerable<long> IdWorkRisks { get; set; } = Enumerable.Empty<long>();

    public IEnumerable<long> IdProtectionDevices { get; set; } = Enumerable.Empty<long>();
}
