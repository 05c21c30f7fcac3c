/*
 * Shows a modal dialog where the user picks a month, year, ordering, time format and totals
 * options for an attendance report, then submits them over RPC. Show loads the company's report
 * options, builds a fresh model, can force the enqueue-as-task choice on, stores the close
 * callback and makes the dialog visible. BuildRenderTree builds the UI in code: a window holding
 * an edit form whose fields read and write Model and Model.Options, followed by OK and Cancel
 * buttons. OK validates through the captured validator, sends the arguments, then either shows a
 * queued-printing toast or opens the report window. It then hides the dialog and calls the
 * callback with Saved. Cancel calls it with Cancel.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia;
using Gallerio.Zenrinia.Data.Reporting;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance
{
    /// <summary>
    /// Builds its UI entirely through the BuildRenderTree override and the private Build and Add
    /// helpers below.
    /// </summary>
    public class AttendancesReportDialog : ComponentBase
    {

        [Inject] private IAppCommonsService Commons { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private IAttendancesReportRpc AttendancesReportRpc { get; set; }
        [Inject] private IUrlService UrlService { get; set; }

        /// <summary>
        /// Show replaces this instance outright rather than editing it, so values typed during a
        /// previous opening do not carry over.
        /// </summary>
        private AttendancesReportDialogModel Model { get; set; } = new AttendancesReportDialogModel();
        /// <summary>
        /// Controls rendering: while false, BuildRenderTree emits nothing at all.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Set by the component reference capture in BuildForm, so it only has a value once the
        /// form has rendered, which the OK button requires anyway.
        /// </summary>
        private Views.Bases.Validation.AsFluentValidator Validator { get; set; }
        /// <summary>
        /// Replaced on every Show call; null means closing the dialog notifies nobody.
        /// </summary>
        private System.Func<DialogClosedResult, Task> _closedCallback;


        /// <summary>
        /// When taskEnqueueOnly is true, the report can only be queued as a printing task. A null
        /// idEmployees becomes an empty sequence in ConfirmDialog.
        /// </summary>
        public async void Show(
            bool taskEnqueueOnly = false,
            IEnumerable<long> idEmployees = null,
            System.Func<DialogClosedResult, Task> closedCallback = null)
        {
            // The provider is reset before each opening, and the GetId calls in BuildForm then
            // draw from it.
            IdProvider.Reset();

            // The new model is built inside the guarded operation and only adopted if no error
            // came back, so a failed options load leaves the current Model and visibility
            // untouched.
            AttendancesReportDialogModel newModel = null;
            var error = await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                var options = await AttendancesReportRpc.GetAttendancesReportOptionsAsync(Commons.AppContext.IdCompany);

                newModel = new AttendancesReportDialogModel {
                    IdEmployees = idEmployees,
                    Options = options
                };
            });

            // On failure the dialog stays hidden and the callback is neither stored nor invoked.
            if (error != null)
                return;

            Model = newModel;

            // Forcing the flag on and clearing CanChangeCreateAsPrintingTask hides the enqueue
            // checkbox in BuildButtonsContent, while the export format dropdown stays shown.
            if (taskEnqueueOnly)
            {
                Model.CreateAsPrintingTask = true;
                Model.CanChangeCreateAsPrintingTask = false;
            }

            _closedCallback = closedCallback;
            IsVisible = true;

            // Show is a public method called from outside this component's own event callbacks, so
            // a render has to be requested explicitly for the dialog to appear.
            StateHasChanged();
        }

        /// <summary>
        /// Wired to the OK button in BuildContent.
        /// </summary>
        private async void ConfirmDialog()
        {
            // Invalid input stops here, so no RPC is made and the dialog stays open showing its
            // validation messages.
            if (!await Validator.ValidateAsync())
                return;

            var error = await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // Options is the same object the order, format and checkbox fields wrote into, so
                // every edit the user made is sent as is.
                var args = new PrintAttendancesReportArgs {
                    CreateAsPrintingTask = Model.CreateAsPrintingTask,
                    IdCompany = Commons.AppContext.IdCompany,
                    LimitToIdEmployees = Model.IdEmployees ?? Enumerable.Empty<long>(),
                    Month = Model.MonthSelected,
                    Options = Model.Options,
                    Year = Model.Year,
                    SelectedFormat = Model.SelectedFormat
                };

                var result = await AttendancesReportRpc.PrintAttendancesReportAsync(args);
                // The branch follows the flag in the RPC result rather than the one in Model.
                if (result.CreateAsPrintingTask)
                    Commons.ApplicationStateFacade.ShowToastPrintingSentToQueue();
                else
                    UrlService.OpenReportWindow(result.ReportId);
            });

            // An RPC error keeps the dialog open with the user's choices intact, and the callback
            // is not called.
            if (error != null)
                return;

            await CloseAndNotifyAsync(DialogClosedResult.Saved);
        }

        /// <summary>
        /// Wired to the Cancel button. It closes with Cancel and does not validate.
        /// </summary>
        private void CancelDialog()
            => CloseAndNotifyAsync(DialogClosedResult.Cancel);

        /// <summary>
        /// The dialog is hidden before the callback runs, so the callback already sees it closed,
        /// and the callback is awaited before this method finishes.
        /// </summary>
        private async Task CloseAndNotifyAsync(DialogClosedResult result)
        {
            Hide();

            if (_closedCallback != null)
                await _closedCallback(result);
        }

        private void Hide()
        {
            IsVisible = false;

            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Returning early removes the window, form and validator from the render tree, so each
            // Show builds them again from scratch.
            if (!IsVisible)
                return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "500px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-attendances-report-dialog");
            // Always true at this point because of the early return above.
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)(title => title.AddContent(0, MainStrings.AttendancesReportDialog_Title)));
            builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// The form and the button bar are siblings, so the buttons are not submit buttons of the
        /// edit form. Validation is instead triggered by ConfirmDialog through the captured
        /// Validator.
        /// </summary>
        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(0);
            builder.AddAttribute(1, "Model", (object)Model);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)BuildForm);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(3);
            builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, new Action(ConfirmDialog)));
            builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, new Action(CancelDialog)));
            builder.AddAttribute(6, "ChildContent", (RenderFragment)BuildButtonsContent);
            builder.CloseComponent();
        }

        private void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Views.Bases.Validation.AsFluentValidator>(0);
            // Stores the rendered validator instance in Validator so ConfirmDialog can call
            // ValidateAsync on it.
            builder.AddComponentReferenceCapture(1, value => Validator = (Views.Bases.Validation.AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(2, "fieldset");
            builder.AddAttribute(3, "class", "as-attendances-report-dialog__form grid-form");

            // The month dropdown uses sequence 4. The helper wraps it in its own region, so its
            // inner sequence numbers do not clash with the ones here.
            AddDropDownField<ValueLabelItem, int>(builder, 4,
                "as-attendances-report-dialog__month",
                IdProvider.GetId("month"),
                Model.Months,
                AppStrings.Commons_Month,
                () => Model.MonthSelected,
                Model.MonthSelected,
                value => Model.MonthSelected = value);

            // The region restarts sequence numbering at 0 inside, so inner numbers 0 to 9 are
            // independent of the outer 4 to 18.
            builder.OpenRegion(5);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-attendances-report-dialog__year");
            builder.OpenComponent<AsNumericTextBox<int>>(2);
            builder.AddAttribute(3, "Id", IdProvider.GetId("year"));
            builder.AddAttribute(4, "Label", AppStrings.Commons_Year);
            // The year input's accepted range comes from the model's MinYear and MaxYear.
            builder.AddAttribute(5, "Min", Model.MinYear);
            builder.AddAttribute(6, "Max", Model.MaxYear);
            builder.AddAttribute(7, "Validate", (Expression<Func<int>>)(() => Model.Year));
            builder.AddAttribute(8, "Value", Model.Year);
            builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.Year = value));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();

            // Shows the validation messages attached to Model.PeriodValidationMessageField. No
            // input binds to this field, and the message sits after the month and year fields.
            builder.OpenRegion(6);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-attendances-report-dialog__period-validation-message");
            builder.OpenComponent<ValidationMessage<int>>(2);
            builder.AddAttribute(3, "For", (Expression<Func<int>>)(() => Model.PeriodValidationMessageField));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();

            // The order, time format and other-voices fields bind to Model.Options directly rather
            // than to copies.
            AddDropDownField<TypedValueLabelItem<AttendancesReportOrder>, AttendancesReportOrder>(builder, 7,
                "as-attendances-report-dialog__order",
                IdProvider.GetId("order"),
                Model.OrderCriteria,
                AppStrings.Commons_Order,
                () => Model.Options.Order,
                Model.Options.Order,
                value => Model.Options.Order = value);

            AddDropDownField<TypedValueLabelItem<TimeFormat>, TimeFormat>(builder, 8,
                "as-attendances-report-dialog__time-format",
                IdProvider.GetId("time-format"),
                Model.TimeFormats,
                AppStrings.Commons_TimeFormat,
                () => Model.Options.PrintTimeFormat,
                Model.Options.PrintTimeFormat,
                value => Model.Options.PrintTimeFormat = value);

            // A dropdown with bool values: each item in OthersCausalsPrintAs maps to true or false
            // for PrintOtherBaseVoicesAsHours.
            AddDropDownField<ValueLabelItem, bool>(builder, 9,
                "as-attendances-report-dialog__print-other-voices-as-hours",
                IdProvider.GetId("print-other-voices-as-hours"),
                Model.OthersCausalsPrintAs,
                MainStrings.AttendancesReportDialog_PrintOtherVoicesAsHours,
                () => Model.Options.PrintOtherBaseVoicesAsHours,
                Model.Options.PrintOtherBaseVoicesAsHours,
                value => Model.Options.PrintOtherBaseVoicesAsHours = value);

            // A plain text caption placed before the group of totals checkboxes that follows.
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "as-attendances-report-dialog__print-totals-of-type");
            builder.AddContent(12, MainStrings.AttendancesReportDialog_PrintTotalsOfType);
            builder.CloseElement();

            // Each checkbox toggles one totals flag on Options and passes a Validate expression
            // for it.
            AddCheckBoxField(builder, 13,
                "as-attendances-report-dialog__print-attendance",
                IdProvider.GetId("print-attendance"),
                ApplicationStrings.BaseVoiceType_Presence,
                () => Model.Options.PrintPresenceTotals,
                Model.Options.PrintPresenceTotals,
                value => Model.Options.PrintPresenceTotals = value);

            AddCheckBoxField(builder, 14,
                "as-attendances-report-dialog__print-overtime",
                IdProvider.GetId("print-overtime"),
                ApplicationStrings.BaseVoiceType_Overtime,
                () => Model.Options.PrintOvertimeTotals,
                Model.Options.PrintOvertimeTotals,
                value => Model.Options.PrintOvertimeTotals = value);

            AddCheckBoxField(builder, 15,
                "as-attendances-report-dialog__print-absence",
                IdProvider.GetId("print-absence"),
                ApplicationStrings.BaseVoiceType_Absence,
                () => Model.Options.PrintAbsenceTotals,
                Model.Options.PrintAbsenceTotals,
                value => Model.Options.PrintAbsenceTotals = value);

            AddCheckBoxField(builder, 16,
                "as-attendances-report-dialog__print-other",
                IdProvider.GetId("print-other"),
                ApplicationStrings.BaseVoiceType_Other,
                () => Model.Options.PrintOtherTotals,
                Model.Options.PrintOtherTotals,
                value => Model.Options.PrintOtherTotals = value);

            AddCheckBoxField(builder, 17,
                "as-attendances-report-dialog__print-numeric",
                IdProvider.GetId("print-numeric"),
                ApplicationStrings.BaseVoiceType_Numeric,
                () => Model.Options.PrintNumericTotals,
                Model.Options.PrintNumericTotals,
                value => Model.Options.PrintNumericTotals = value);

            AddCheckBoxField(builder, 18,
                "as-attendances-report-dialog__print-branch-code",
                IdProvider.GetId("print-branch-code"),
                MainStrings.AttendancesReportDialog_PrintBranchCode,
                () => Model.Options.PrintBranchCode,
                Model.Options.PrintBranchCode,
                value => Model.Options.PrintBranchCode = value);

            builder.CloseElement();
        }

        /// <summary>
        /// Both controls here depend on model flags. Toggling the enqueue checkbox re-renders this
        /// fragment, which shows or removes the export format dropdown.
        /// </summary>
        private void BuildButtonsContent(RenderTreeBuilder builder)
        {
            if (Model.CanChangeCreateAsPrintingTask)
            {
                // Passing null for validate makes AddCheckBoxField leave out the Validate
                // attribute for this checkbox.
                AddCheckBoxField(builder, 0,
                    "as-attendances-report-dialog__printing-task",
                    IdProvider.GetId("printing-task"),
                    AppStrings.Commons_EnqueuePrintProcess,
                    null,
                    Model.CreateAsPrintingTask,
                    value => Model.CreateAsPrintingTask = value);
            }

            if (Model.CreateAsPrintingTask)
            {
                builder.OpenElement(1, "div");
                builder.AddAttribute(2, "class", "as-daily-timesheet-report-dialog__export-format no-min-width");
                builder.OpenComponent<AsExportFormatDropDownList>(3);
                builder.AddAttribute(4, "SelectedFormat", Model.SelectedFormat);
                builder.AddAttribute(5, "SelectedFormatChanged", EventCallback.Factory.Create<TaskExportFormat>(this, value => Model.SelectedFormat = value));
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Opens a region at the caller's sequence number so the fixed inner numbers 0 to 8 can be
        /// reused for every dropdown. Data is typed as object and passed through unchanged to the
        /// dropdown's Data parameter.
        /// </summary>
        private void AddDropDownField<TItem, TValue>(
            RenderTreeBuilder builder,
            int sequence,
            string cssClass,
            string id,
            object data,
            string label,
            Expression<Func<TValue>> validate,
            TValue value,
            Action<TValue> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.OpenComponent<AsDropDownList<TItem, TValue>>(2);
            builder.AddAttribute(3, "Id", id);
            builder.AddAttribute(4, "Data", data);
            builder.AddAttribute(5, "Label", label);
            builder.AddAttribute(6, "Validate", validate);
            builder.AddAttribute(7, "Value", value);
            // Creating the callback with this as receiver makes Blazor re-render the dialog after
            // setValue runs, so dependent fields reflect the new value.
            builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void AddCheckBoxField(
            RenderTreeBuilder builder,
            int sequence,
            string cssClass,
            string id,
            string label,
            Expression<Func<bool>> validate,
            bool value,
            Action<bool> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.OpenComponent<AsCheckBox>(2);
            builder.AddAttribute(3, "Id", id);
            builder.AddAttribute(4, "Label", label);
            // When validate is null, sequence 5 is simply skipped. Sequence numbers only need to
            // increase, not be contiguous.
            if (validate != null)
                builder.AddAttribute(5, "Validate", validate);
            builder.AddAttribute(6, "Value", value);
            builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
