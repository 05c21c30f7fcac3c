/*
 * Runs a modal dialog that collects the settings for a daily timesheet report over a given set of
 * employees, then requests that report over RPC. A caller opens it with Show, which replaces the
 * form model and stores a close callback. The render tree then builds a window around an edit form
 * and the standard OK/Cancel buttons. OK validates through the validator reference captured during
 * rendering, sends the request, and closes with Saved only when the wrapped operation returns
 * null. Cancel closes at once, and the stored callback receives the result either way.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data.Reporting;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance
{
    public class DailyTimesheetReportDialog : ComponentBase
    {
        /* PROPIEDADES */
        DailyTimesheetReportDialogModel Model { get; set; } = new ();

        [Inject] private IAppCommonsService Commons { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private IAttendancesReportRpc AttendancesReportRpc { get; set; }
        [Inject] private IUrlService UrlService { get; set; }

        /// <summary>
        /// Gates the whole render tree: while this is false, BuildRenderTree emits nothing, so
        /// neither the window nor the form is rendered.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Assigned by the component reference capture in BuildForm, so it is null until the form
        /// has rendered; ConfirmDialog relies on it.
        /// </summary>
        private AsFluentValidator Validator { get; set; }


        /* VARIABLES */
        private Action<DialogClosedResult> _closedCallback;


        /* MÉTODOS */
        private async void ConfirmDialog()
        {
            // Returns before any request when validation fails. This is what lets the
            // null-forgiving access to Model.Date below hold, since the validator rejects an empty
            // date.
            if (!await Validator.ValidateAsync())
                return;

            // Runs the request as a Processing operation. A non-null return keeps the dialog open,
            // and only a null return lets the method go on to CloseAndNotify with Saved.
            if (await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                PrintDailyTimesheetReportArgs args = new PrintDailyTimesheetReportArgs()
                {
                    CreateAsPrintingTask = Model.CreateAsPrintingTask,
                    Date = Model.Date!.Value,
                    ExportFormat = Model.SelectedFormat,
                    HighlightManualClockings = Model.HighlightManualClockings,
                    IdCompany = Commons.AppContext.IdCompany,
                    IdEmployees = Model.IdEmployees,
                    Order = Model.SelectedOrderCriteria
                };

                ReportCreationResult result = await AttendancesReportRpc.PrintDailyTimesheetReportAsync(args);

                // The server's answer picks the follow-up: a queued printing task only raises a
                // toast, otherwise the report is opened in a window by its id.
                if (result.CreateAsPrintingTask)
                {
                    Commons.ApplicationStateFacade.ShowToastPrintingSentToQueue();
                }
                else
                {
                    UrlService.OpenReportWindow(result.ReportId);
                }
            }) is not null)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // The dialog is hidden before the callback runs, so the caller sees it already closed;
            // the component then re-renders once more after the callback has run.
            Hide();
            _closedCallback?.Invoke(result);

            StateHasChanged();
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        public void Show(IEnumerable<long> idEmployees, DateTime? date, Action<DialogClosedResult> closedCallback = null)
        {
            // Reset runs before the new model renders, that is, before BuildForm calls GetId for
            // this opening.
            IdProvider.Reset();

            // A fresh model discards every choice from a previous opening and restores the
            // defaults, such as the PDF format and highlighting switched on.
            Model = new DailyTimesheetReportDialogModel
            {
                IdEmployees = idEmployees
            };

            // A null date keeps the model default of today rather than clearing the field.
            if (date.HasValue)
            {
                Model.Date = date;
            }

            _closedCallback = closedCallback;

            IsVisible = true;
            StateHasChanged();
        }


        /* RENDERIZADO */
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (IsVisible)
            {
                // The sequence numbers here and in the content fragments are fixed literals, which
                // Blazor uses to match elements between renders.
                builder.OpenComponent<AsWindowBase>(0);
                builder.AddAttribute(1, "IsModal", true);
                builder.AddAttribute(2, "CssClass", "as-daily-timesheet-report-dialog");
                builder.AddAttribute(3, "IsVisible", IsVisible);
                builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
                {
                    titleBuilder.AddContent(5, AppStrings.DailyTimesheetReportDialog_Title);
                }));
                builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
                builder.CloseComponent();
            }
        }

        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(7);
            builder.AddAttribute(8, "Model", Model);
            builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildForm);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(41);
            builder.AddAttribute(42, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(43, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            // The print options render inside the button bar, not inside the edit form, so they
            // are outside the form's model binding.
            builder.AddAttribute(44, "ChildContent", (RenderFragment)BuildPrintOptions);
            builder.CloseComponent();
        }

        private void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(10);
            // Re-captures the validator instance on every render of the form; ConfirmDialog calls
            // this instance.
            builder.AddComponentReferenceCapture(11, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(13, "fieldset");
            builder.AddAttribute(14, "class", "as-daily-timesheet-report-dialog__form grid-form");

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "as-daily-timesheet-report-dialog__in-week-date");
            // The nullable date type lets the field be cleared; the empty value is then rejected
            // at validation time rather than by the picker.
            builder.OpenComponent<AsDatePicker<DateTime?>>(17);
            builder.AddAttribute(18, "Id", IdProvider.GetId("date"));
            builder.AddAttribute(19, "Label", AppStrings.Commons_Date);
            builder.AddAttribute(20, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.Date));
            builder.AddAttribute(21, "Value", Model.Date);
            builder.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.Date = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "as-daily-timesheet-report-dialog__order");
            // Options come from Model.OrderCriteria, and the chosen value is written back to
            // SelectedOrderCriteria, which is sent as the report order.
            builder.OpenComponent<AsDropDownList<TypedValueLabelItem<TimesheetReportOrder>, TimesheetReportOrder>>(26);
            builder.AddAttribute(27, "Id", IdProvider.GetId("order"));
            builder.AddAttribute(28, "Data", Model.OrderCriteria);
            builder.AddAttribute(29, "Label", AppStrings.Commons_Order);
            builder.AddAttribute(30, "Value", Model.SelectedOrderCriteria);
            builder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<TimesheetReportOrder>(this, value => Model.SelectedOrderCriteria = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "as-daily-timesheet-report-dialog__highlight-manual-clockings");
            builder.OpenComponent<AsCheckBox>(35);
            builder.AddAttribute(36, "Id", IdProvider.GetId("highlight-manual-clockings"));
            builder.AddAttribute(37, "Label", AppStrings.TimesheetReportDialog_HighlightManualClockings);
            builder.AddAttribute(38, "Value", Model.HighlightManualClockings);
            builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.HighlightManualClockings = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        private void BuildPrintOptions(RenderTreeBuilder builder)
        {
            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "as-daily-timesheet-report-dialog__print-options");

            // CreateAsPrintingTask is a get-only property initialised to true in the model, so
            // this export-format selector is rendered every time.
            if (Model.CreateAsPrintingTask)
            {
                builder.OpenElement(47, "div");
                builder.AddAttribute(48, "class", "as-daily-timesheet-report-dialog__export-format no-min-width");
                builder.OpenComponent<AsExportFormatDropDownList>(49);
                builder.AddAttribute(50, "SelectedFormat", Model.SelectedFormat);
                builder.AddAttribute(51, "SelectedFormatChanged", EventCallback.Factory.Create<TaskExportFormat>(this, value => Model.SelectedFormat = value));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
