/*
 * Shows a modal dialog that collects weekly timesheet report options and sends them to the
 * attendance report RPC. Show replaces the model and makes the component visible. The hand-built
 * render tree then creates the form, captures the validator reference and wires the OK and Cancel
 * buttons. ConfirmDialog validates, builds the print arguments and runs the RPC under the
 * application state facade, then either shows a queued-printing toast or opens the report window.
 * Both outcomes end in CloseAndNotifyAsync, which hides the dialog and reports Saved or Cancel to
 * the callback given to Show.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance;

public class WeeklyTimesheetReportDialog : ComponentBase {

    /// <summary>
    /// Show replaces this object wholesale, so values from an earlier opening do not carry over.
    /// </summary>
    private WeeklyTimesheetReportDialogModel Model { get; set; } = new();

    [Inject]
    private IAppCommonsService Commons { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private IAttendancesReportRpc AttendancesReportRpc { get; set; }

    private bool IsVisible { get; set; } = false;

    [Inject]
    private IUrlService UrlService { get; set; }

    /// <summary>
    /// Set by the component reference capture in RenderForm; it stays null until the form has been
    /// rendered.
    /// </summary>
    private AsFluentValidator Validator { get; set; }

    /// <summary>
    /// Show stores this and it is invoked on each close; it may be null, in which case closing only
    /// hides the dialog.
    /// </summary>
    private Func<DialogClosedResult, Task> _closedCallback;

    async private void ConfirmDialog()
    {
        // Invalid input leaves the dialog open with its messages shown.
        bool isValid = await Validator.ValidateAsync();

        if (!isValid) { return; }

        // The RPC call and the handling of its outcome run inside RunWaitAndCatchAsync under the
        // Processing operation type.
        var result = await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () => {
                // The ids given to Show are sent only while OnlyCurrentEmployee is checked;
                // otherwise an empty sequence goes out. InWeekDate is read with .Value, which
                // throws if no date is set. SelectedFormat is sent even when its dropdown is
                // hidden, so it keeps its last or default value.
                var args = new PrintWeeklyTimesheetReportArgs {
                    CreateAsPrintingTask = Model.CreateAsPrintingTask,
                    ExportFormat = Model.SelectedFormat,
                    HideWeeklyTotals = Model.HideWeeklyTotals,
                    HighlightManualClockings = Model.HighlightManualClockings,
                    IdCompany = Commons.AppContext.IdCompany,
                    IdEmployees = Model.OnlyCurrentEmployee ? Model.IdEmployees : Enumerable.Empty<long>(),
                    InWeekDate = Model.InWeekDate.Value,
                    Order = Model.SelectedOrderCriteria,
                    PrintRemarks = Model.PrintRemarks
                };
                var creationResult = await AttendancesReportRpc.PrintWeeklyTimesheetReportAsync(args);

                // The choice between the queued toast and opening the generated report by its id
                // depends on the flag in the RPC result, not on the model.
                if (creationResult.CreateAsPrintingTask) {
                    Commons.ApplicationStateFacade.ShowToastPrintingSentToQueue();
                } else {
                    UrlService.OpenReportWindow(creationResult.ReportId);
                }
            });

        // A non-null result from the facade keeps the dialog open; only a null result closes it as
        // Saved.
        if (result != null) { return; }

        await CloseAndNotifyAsync(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // The close task is discarded, so the cancel handler returns before the callback finishes.
        _ = CloseAndNotifyAsync(DialogClosedResult.Cancel);
    }

    async private Task CloseAndNotifyAsync(DialogClosedResult result)
    {
        // Hiding first removes the window from the render tree before the caller's callback runs.
        Hide();

        if (_closedCallback != null) {
            await _closedCallback(result);
        }

        // Renders again after the callback, which may itself have changed state.
        StateHasChanged();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public void Show(IEnumerable<long> idEmployees, DateTime? referenceDate, bool taskEnqueueOnly = false, Func<DialogClosedResult, Task> closedCallback = null)
    {
        // Reset runs before any GetId call of the next render, ahead of the new model being shown.
        IdProvider.Reset();
        Model = new WeeklyTimesheetReportDialogModel {
            IdEmployees = idEmployees,
            OnlyCurrentEmployee = true,
            ShowOnlyCurrentEmployeeOption = true,
        };

        // A null reference date keeps the model's default of today.
        if (referenceDate != null) {
            Model.InWeekDate = referenceDate;
        }

        // Enqueue-only mode forces a printing task, locks that checkbox, hides the
        // only-current-employee option and pins OnlyCurrentEmployee to true, so the ids passed in
        // are the ones sent.
        if (taskEnqueueOnly) {
            Model.CreateAsPrintingTask = true;
            Model.CanChangeCreateAsPrintingTask = false;
            Model.ShowOnlyCurrentEmployeeOption = false;
            Model.OnlyCurrentEmployee = true;
        }

        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing is rendered while hidden, so the window and its form, including the validator,
        // are created anew each time the dialog is shown.
        if (IsVisible) {
            // The sequence numbers are fixed literals, unique across this component's render
            // methods. Blazor's diffing relies on each call site keeping the same number, so new
            // elements need unused literal numbers rather than computed ones.
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "500px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-weekly-timesheet-report-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)(title => title.AddContent(6, AppStrings.WeeklyTimesheetReportDialog_Title)));
            // Content is the RenderContent method group, so it reads the current Model each time
            // the window renders.
            builder.AddAttribute(7, "Content", (RenderFragment)RenderContent);
            builder.CloseComponent();
        }
    }

    private void RenderContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(8);
        builder.AddAttribute(9, "Model", Model);
        builder.AddAttribute(10, "ChildContent", (RenderFragment)RenderForm);
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(68);
        // OK and Cancel go through EventCallback with this component as receiver, which re-renders
        // the dialog after the handler.
        builder.AddAttribute(69, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(70, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        // The print options are passed to the buttons component as its child content.
        builder.AddAttribute(71, "ChildContent", (RenderFragment)RenderPrintOptions);
        builder.CloseComponent();
    }

    private void RenderForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(11);
        // Captures the rendered AsFluentValidator instance so that ConfirmDialog can call it.
        builder.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
        builder.CloseComponent();

        builder.OpenElement(14, "fieldset");
        builder.AddAttribute(15, "class", "as-weekly-timesheet-report-dialog__form grid-form");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "as-weekly-timesheet-report-dialog__select-date-message");
        builder.AddContent(18, AppStrings.WeeklyTimesheetReportDialog_SelectDateMessage);
        builder.CloseElement();

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "as-weekly-timesheet-report-dialog__in-week-date");
        builder.OpenComponent<AsDatePicker<DateTime?>>(22);
        builder.AddAttribute(23, "Id", IdProvider.GetId("in-week-date"));
        builder.AddAttribute(24, "Label", AppStrings.Commons_Date);
        // ValueExpression ties the picker to Model.InWeekDate so the form can validate that field.
        builder.AddAttribute(25, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.InWeekDate));
        builder.AddAttribute(26, "Value", Model.InWeekDate);
        // Each ValueChanged callback writes straight into Model; the dialog keeps no separate copy
        // of the values.
        builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.InWeekDate = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "as-weekly-timesheet-report-dialog__order");
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<TimesheetReportOrder>, TimesheetReportOrder>>(31);
        builder.AddAttribute(32, "Id", IdProvider.GetId("order"));
        builder.AddAttribute(33, "Data", Model.OrderCriteria);
        builder.AddAttribute(34, "Label", AppStrings.Commons_Order);
        builder.AddAttribute(35, "Value", Model.SelectedOrderCriteria);
        builder.AddAttribute(36, "ValueChanged", EventCallback.Factory.Create<TimesheetReportOrder>(this, value => Model.SelectedOrderCriteria = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Shown only when Show was not called in enqueue-only mode.
        if (Model.ShowOnlyCurrentEmployeeOption) {
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "as-weekly-timesheet-report-dialog__only-current-employee");
            builder.OpenComponent<AsCheckBox>(39);
            builder.AddAttribute(40, "Id", IdProvider.GetId("only-current-employee"));
            builder.AddAttribute(41, "Label", AppStrings.TimesheetReportDialog_OnlyCurrentEmployee);
            builder.AddAttribute(42, "Value", Model.OnlyCurrentEmployee);
            builder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.OnlyCurrentEmployee = value));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "as-weekly-timesheet-report-dialog__hide-weekly-totals");
        builder.OpenComponent<AsCheckBox>(46);
        builder.AddAttribute(47, "Id", IdProvider.GetId("hide-weekly-totals"));
        builder.AddAttribute(48, "Label", AppStrings.TimesheetReportDialog_HideWeeklyTotals);
        builder.AddAttribute(49, "Value", Model.HideWeeklyTotals);
        builder.AddAttribute(50, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.HideWeeklyTotals = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(52, "div");
        builder.AddAttribute(53, "class", "as-weekly-timesheet-report-dialog__highlight-manual-clockings");
        builder.OpenComponent<AsCheckBox>(54);
        builder.AddAttribute(55, "Id", IdProvider.GetId("highlight-manual-clockings"));
        builder.AddAttribute(56, "Label", AppStrings.TimesheetReportDialog_HighlightManualClockings);
        builder.AddAttribute(57, "Value", Model.HighlightManualClockings);
        builder.AddAttribute(58, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.HighlightManualClockings = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(60, "div");
        builder.AddAttribute(61, "class", "as-weekly-timesheet-report-dialog__print-remarks");
        builder.OpenComponent<AsCheckBox>(62);
        builder.AddAttribute(63, "Id", IdProvider.GetId("print-remarks"));
        builder.AddAttribute(64, "Label", AppStrings.TimesheetReportDialog_PrintRemarks);
        builder.AddAttribute(65, "Value", Model.PrintRemarks);
        builder.AddAttribute(66, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.PrintRemarks = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    private void RenderPrintOptions(RenderTreeBuilder builder)
    {
        builder.OpenElement(72, "div");
        builder.AddAttribute(73, "class", "as-weekly-timesheet-report-dialog__print-options");

        // Hidden in enqueue-only mode, where CreateAsPrintingTask stays true.
        if (Model.CanChangeCreateAsPrintingTask) {
            builder.OpenElement(74, "div");
            builder.AddAttribute(75, "class", "as-weekly-timesheet-report-dialog__printing-task");
            builder.OpenComponent<AsCheckBox>(76);
            builder.AddAttribute(77, "Id", IdProvider.GetId("printing-task"));
            builder.AddAttribute(78, "Label", AppStrings.Commons_EnqueuePrintProcess);
            builder.AddAttribute(79, "Value", Model.CreateAsPrintingTask);
            builder.AddAttribute(80, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.CreateAsPrintingTask = value));
            builder.CloseComponent();
            builder.CloseElement();
        }

        // Only printing tasks show the format picker, but the selected format is sent in the
        // arguments in every case.
        if (Model.CreateAsPrintingTask) {
            builder.OpenElement(81, "div");
            builder.AddAttribute(82, "class", "as-weekly-timesheet-report-dialog__export-format no-min-width");
            builder.OpenComponent<AsExportFormatDropDownList>(83);
            builder.AddAttribute(84, "SelectedFormat", Model.SelectedFormat);
            builder.AddAttribute(85, "SelectedFormatChanged", EventCallback.Factory.Create<TaskExportFormat>(this, value => Model.SelectedFormat = value));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
