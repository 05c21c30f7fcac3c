/*
 * Runs a modal dialog that collects a month range, a sort order and print flags, then asks the
 * attendance report RPC for a monthly timesheet report. A caller opens it with Show, which builds
 * a fresh model and stores an optional close callback. BuildRenderTree then renders the window,
 * form and buttons from that model, and each control writes back into it through its value-changed
 * callback. On OK, the form is validated and the model is copied into
 * PrintMonthlyTimesheetReportArgs. The result is either queued as a printing task or opened in a
 * report window, and then the dialog hides and reports Saved. Cancel hides it and reports Cancel.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data.Reporting;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Util;
using Zenrinia.Commons.Collections;
using Zenrinia.Grpc.Shared;
using Zenrinia.Spa.Extensions;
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
    /// <summary>
    /// Component whose visible state and form data live in Model and IsVisible. Callers must invoke
    /// Show before anything renders, because BuildRenderTree emits nothing while IsVisible is
    /// false.
    /// </summary>
    public class MonthlyTimesheetReportDialog : ComponentBase
    {
        #region Properties.Inject

        /// <summary>
        /// Supplies the company id from the app context and the wrapper that runs the report
        /// request with a processing state.
        /// </summary>
        [Inject]
        private IAppCommonsService Commons { get; set; } = null!;

        /// <summary>
        /// Hands out element ids by key for every control; Show resets it before each new model is
        /// built.
        /// </summary>
        [Inject]
        private IdProviderService IdProvider { set; get; } = null!;

        /// <summary>
        /// Remote service that actually creates the timesheet report.
        /// </summary>
        [Inject]
        private IAttendancesReportRpc AttendancesReportRpc { set; get; } = null!;

        /// <summary>
        /// Opens the report window when the report is not queued as a printing task.
        /// </summary>
        [Inject]
        private IUrlService UrlService { set; get; } = null!;

        #endregion
        //----------------------------------------------------------------------------------------
        #region Properties.Private

        private MonthlyTimesheetReportDialogModel Model { get; set; } = new();

        /// <summary>
        /// Only Show sets this to true; Hide sets it back to false. BuildRenderTree renders nothing
        /// while it is false.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Filled by the component reference capture in BuildForm, so it is set only after the form
        /// has rendered once; ConfirmDialog relies on that.
        /// </summary>
        private AsFluentValidator Validator { set; get; } = null!;

        #endregion
        //----------------------------------------------------------------------------------------
        #region Event Handlers

        private async void ConfirmDialog()
        {
            // Stops on failed validation and leaves the dialog open with the messages shown.
            if (!await Validator.ValidateAsync())
            {
                return;
            }

            // The request runs inside RunWaitAndCatchAsync. A non-null return keeps the dialog
            // open and skips the closed callback; only a null return reaches CloseAndNotifyAsync
            // with Saved.
            if (await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // The arguments are built from the model at click time. The company id comes from
                // the app context rather than from the model.
                PrintMonthlyTimesheetReportArgs args = new()
                {
                    CreateAsPrintingTask = Model.CreateAsPrintingTask,
                    ExportFormat = Model.SelectedFormat,
                    FromMonth = Model.FromMonth,
                    FromYear = Model.FromYear,
                    HideWeekTotals = Model.HideWeekTotals,
                    HighlightManualClockings = Model.HighlightManualClockings,
                    IdCompany = Commons.AppContext.IdCompany,
                    IdEmployees = Model.OnlyCurrentEmployee ? Model.IdEmployees : Array.Empty<long>(),
                    Order = Model.SelectedOrderCriteria,
                    PrintClockedJobs = Model.PrintClockedJobs,
                    PrintJobsTotals = Model.PrintJobsTotals,
                    PrintRemarks = Model.PrintRemarks,
                    ToMonth = Model.ToMonth,
                    ToYear = Model.ToYear
                };
                ReportCreationResult result = await AttendancesReportRpc.PrintMonthlyTimesheetReportAsync(args);

                // The branch reads the flag from the returned result, not from the model, to
                // choose between the queue toast and opening the report.
                if (result.CreateAsPrintingTask)
                {
                    Commons.ApplicationStateFacade.ShowToastPrintingSentToQueue();
                }
                else
                {
                    UrlService.OpenReportWindow(result.ReportId);
                }
            }) != null)
            {
                return;
            }
            // Reached only after validation passed and the wrapped request returned null.
            await CloseAndNotifyAsync(DialogClosedResult.Saved);
        }

        /// <summary>
        /// The OK path is async, but this handler is synchronous, so the close task is started and
        /// discarded rather than awaited.
        /// </summary>
        private void CancelDialog()
        {
            _ = CloseAndNotifyAsync(DialogClosedResult.Cancel);
        }

        /// <summary>
        /// Hides first and then awaits the caller's callback, so the callback runs with the dialog
        /// already marked invisible. A null callback just hides.
        /// </summary>
        private async Task CloseAndNotifyAsync(DialogClosedResult result)
        {
            Hide();
            if (_closedCallback != null)
            {
                await _closedCallback(result);
            }
        }

        /// <summary>
        /// StateHasChanged is needed because this can be reached from Show-style caller code or
        /// from an async continuation, not only from a UI event.
        /// </summary>
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        #endregion
        //----------------------------------------------------------------------------------------
        #region Events

        private Func<DialogClosedResult, Task>? _closedCallback;

        /// <summary>
        /// Replaces the whole model on every call, so nothing checked during a previous opening
        /// carries over.
        /// </summary>
        public void Show(IEnumerable<long> idEmployees, DateTime? referenceDate, bool taskEnqueueOnly = false, Func<DialogClosedResult, Task>? closedCallback = null)
        {
            // The reset happens before the model is built, so the ids requested by key during the
            // next render are issued afresh.
            IdProvider.Reset();
            Model = new MonthlyTimesheetReportDialogModel
            {
                IdEmployees = idEmployees,
                OnlyCurrentEmployee = true,
                ShowOnlyCurrentEmployeeOption = true,
                ShowJobOptions = true
            };

            // In enqueue-only mode, the print-task choice is forced on and its checkbox is hidden.
            // The only-current-employee option is also hidden and forced true, so the passed
            // employee ids are always sent.
            if (taskEnqueueOnly)
            {
                Model.CreateAsPrintingTask = true;
                Model.CanChangeCreateAsPrintingTask = false;

                Model.ShowOnlyCurrentEmployeeOption = false;
                Model.OnlyCurrentEmployee = true;
            }

            // With a reference date, the range covers exactly that one month. For example, month 3
            // gives FromMonth = ToMonth = 3 and both years equal. Without a date, months and years
            // stay at the int default of 0.
            if (referenceDate != null)
            {
                DateTime value = referenceDate.Value; // Para poder usar las propiedades .Year и .Month
                Model.FromYear = value.Year;
                Model.ToYear = value.Year;
                Model.FromMonth = value.Month;
                Model.ToMonth = value.Month;
            }

            // The callback is stored per opening and is overwritten by the next Show, including
            // with null.
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }

        #endregion
        //----------------------------------------------------------------------------------------
        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // When hidden, the window component is left out of the tree entirely instead of being
            // rendered with IsVisible false.
            if (!IsVisible)
            {
                return;
            }

            // Sequence numbers are fixed literals per call site so the renderer can diff frames
            // correctly; they must stay constant and not be computed at runtime.
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "500px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-monthly-timesheet-report-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)(title => title.AddContent(0, AppStrings.MonthlyTimesheetReportDialog_Title)));
            builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Both the edit form and the window buttons render from this same Model. The buttons'
        /// child content holds the print options, which sit outside the EditForm.
        /// </summary>
        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(0);
            builder.AddAttribute(1, "Model", Model);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)BuildForm);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(3);
            // EventCallback created with this as receiver makes the component re-render after the
            // handler runs.
            builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.AddAttribute(6, "ChildContent", (RenderFragment)BuildPrintOptions);
            builder.CloseComponent();
        }

        private void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(0);
            // Captures the validator instance on every render, so Validator always points at the
            // validator currently in the tree.
            builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(2, "fieldset");
            builder.AddAttribute(3, "class", "as-monthly-timesheet-report-dialog__form grid-form");

            // Each helper wraps its markup in a region keyed by this outer sequence number, so the
            // inner numbers starting at 0 do not clash between calls.
            AddMonthDropDown(builder, 4, "as-monthly-timesheet-report-dialog__from-month", "from-month", Model.FromMonth, value => Model.FromMonth = value);
            AddYearTextBox(builder, 5, "as-monthly-timesheet-report-dialog__from-year", "from-year", Model.FromYear, value => Model.FromYear = value);
            AddMonthDropDown(builder, 6, "as-monthly-timesheet-report-dialog__to-month", "to-month", Model.ToMonth, value => Model.ToMonth = value);
            AddYearTextBox(builder, 7, "as-monthly-timesheet-report-dialog__to-year", "to-year", Model.ToYear, value => Model.ToYear = value);

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "as-monthly-timesheet-report-dialog__period-validation-message");
            // Shows whatever messages the edit context holds for PeriodValidationMessageField,
            // placed below the four period inputs rather than beside one of them.
            builder.OpenComponent<ValidationMessage<int>>(10);
            builder.AddAttribute(11, "For", (Expression<Func<int>>)(() => Model.PeriodValidationMessageField));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "as-monthly-timesheet-report-dialog__order");
            builder.OpenComponent<AsDropDownList<TypedValueLabelItem<TimesheetReportOrder>, TimesheetReportOrder>>(14);
            builder.AddAttribute(15, "Id", IdProvider.GetId("sorting"));
            builder.AddAttribute(16, "Data", Model.OrderCriteria);
            builder.AddAttribute(17, "Label", AppStrings.Commons_Sorting);
            builder.AddAttribute(18, "Value", Model.SelectedOrderCriteria);
            builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<TimesheetReportOrder>(this, value => Model.SelectedOrderCriteria = value));
            builder.CloseComponent();
            builder.CloseElement();

            // The checkbox keeps sequence 20 whether or not it is rendered, so toggling the option
            // does not shift the numbers of later siblings.
            if (Model.ShowOnlyCurrentEmployeeOption)
            {
                AddCheckBox(builder, 20, "as-monthly-timesheet-report-dialog__only-current-employee", "only-current-employee",
                    AppStrings.TimesheetReportDialog_OnlyCurrentEmployee, Model.OnlyCurrentEmployee, value => Model.OnlyCurrentEmployee = value);
            }

            AddCheckBox(builder, 21, "as-monthly-timesheet-report-dialog__hide-week-totals", "hide-week-totals",
                AppStrings.TimesheetReportDialog_HideWeekTotals, Model.HideWeekTotals, value => Model.HideWeekTotals = value);
            AddCheckBox(builder, 22, "as-monthly-timesheet-report-dialog__highlight-manual-clockings", "highlight-manual-clockings",
                AppStrings.TimesheetReportDialog_HighlightManualClockings, Model.HighlightManualClockings, value => Model.HighlightManualClockings = value);
            AddCheckBox(builder, 23, "as-monthly-timesheet-report-dialog__print-remarks", "print-remarks",
                AppStrings.TimesheetReportDialog_PrintRemarks, Model.PrintRemarks, value => Model.PrintRemarks = value);

            // Job checkboxes appear only when ShowJobOptions is set. Show always sets it true,
            // while the model default is false.
            if (Model.ShowJobOptions)
            {
                AddCheckBox(builder, 24, "as-monthly-timesheet-report-dialog__print-job-totals", "print-job-totals",
                    AppStrings.TimesheetReportDialog_PrintJobTotals, Model.PrintJobsTotals, value => Model.PrintJobsTotals = value);
                AddCheckBox(builder, 25, "as-monthly-timesheet-report-dialog__print-clocked-jobs", "print-clocked-jobs",
                    AppStrings.TimesheetReportDialog_PrintClockedJobs, Model.PrintClockedJobs, value => Model.PrintClockedJobs = value);
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Rendered inside the window buttons. Because the checkbox callback re-renders the
        /// component, ticking the print-task box immediately shows or hides the export format
        /// picker.
        /// </summary>
        private void BuildPrintOptions(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-monthly-timesheet-report-dialog__print-options");

            if (Model.CanChangeCreateAsPrintingTask)
            {
                AddCheckBox(builder, 2, "as-monthly-timesheet-report-dialog__printing-task", "printing-task",
                    AppStrings.Commons_EnqueuePrintProcess, Model.CreateAsPrintingTask, value => Model.CreateAsPrintingTask = value);
            }

            // The format picker appears only for printing tasks. Otherwise SelectedFormat keeps
            // its last value, PDF by default, and is still sent in the arguments.
            if (Model.CreateAsPrintingTask)
            {
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "as-monthly-timesheet-report-dialog__export-format no-min-width");
                builder.OpenComponent<AsExportFormatDropDownList>(5);
                builder.AddAttribute(6, "SelectedFormat", Model.SelectedFormat);
                builder.AddAttribute(7, "SelectedFormatChanged", EventCallback.Factory.Create<TaskExportFormat>(this, value => Model.SelectedFormat = value));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// The current value and a setter are passed separately so the same helper serves both the
        /// From and To month fields.
        /// </summary>
        private void AddMonthDropDown(RenderTreeBuilder builder, int sequence, string cssClass, string idKey, int value, Action<int> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.OpenComponent<AsDropDownList<ValueLabelItem, int>>(2);
            builder.AddAttribute(3, "Id", IdProvider.GetId(idKey));
            builder.AddAttribute(4, "Data", Model.Months);
            builder.AddAttribute(5, "Label", AppStrings.Commons_Month);
            builder.AddAttribute(6, "Value", value);
            builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create(this, setValue));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Year input bounded by the model's MinYear and MaxYear. The bounds are given to the
        /// control, while any check that From is not after To is left to the validator.
        /// </summary>
        private void AddYearTextBox(RenderTreeBuilder builder, int sequence, string cssClass, string idKey, int value, Action<int> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.OpenComponent<AsNumericTextBox<int>>(2);
            builder.AddAttribute(3, "Id", IdProvider.GetId(idKey));
            builder.AddAttribute(4, "Label", AppStrings.Commons_Year);
            builder.AddAttribute(5, "Min", Model.MinYear);
            builder.AddAttribute(6, "Max", Model.MaxYear);
            builder.AddAttribute(7, "Value", value);
            builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create(this, setValue));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Shared checkbox helper. The idKey gives each box its own id from IdProvider, and the
        /// sequence number keeps each call site distinct in the render tree.
        /// </summary>
        private void AddCheckBox(RenderTreeBuilder builder, int sequence, string cssClass, string idKey, string label, bool value, Action<bool> setValue)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.OpenComponent<AsCheckBox>(2);
            builder.AddAttribute(3, "Id", IdProvider.GetId(idKey));
            builder.AddAttribute(4, "Label", label);
            builder.AddAttribute(5, "Value", value);
            builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create(this, setValue));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        #endregion
    }

    /// <summary>
    /// Mutable state bound two-way to the dialog's controls and copied field by field into
    /// PrintMonthlyTimesheetReportArgs on confirm.
    /// </summary>
    public class MonthlyTimesheetReportDialogModel
    {
        //----------------------------------------------------------------------------------------
        #region Fields

        public int PeriodValidationMessageField { get; set; }

        #endregion
        //----------------------------------------------------------------------------------------
        #region ReportArgs

        public int FromMonth { get; set; }
        /// <summary>
        /// Years and months are independent ints, and the dialog never combines them into dates.
        /// </summary>
        public int FromYear { get; set; }
        public int ToMonth { get; set; }
        public int ToYear { get; set; }
        /// <summary>
        /// Defaults to true, so manual clockings are highlighted unless unticked.
        /// </summary>
        public bool HighlightManualClockings { get; set; } = true;
        /// <summary>
        /// When false, ConfirmDialog sends no employee ids even if IdEmployees is filled.
        /// </summary>
        public bool OnlyCurrentEmployee { get; set; }
        public bool PrintRemarks { get; set; }
        public bool PrintJobsTotals { get; set; }
        public bool PrintClockedJobs { get; set; }

        /// <summary>
        /// Computed on each read from StaticSettings rather than stored, so the year bounds follow
        /// those settings.
        /// </summary>
        public int MinYear => StaticSettings.DefaultMinimumDate.Year;
        public int MaxYear => StaticSettings.DefaultMaximumYear;
        /// <summary>
        /// Defaults to an empty array so ConfirmDialog never passes null ids when the model is
        /// built without Show.
        /// </summary>
        public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

        #endregion
        //----------------------------------------------------------------------------------------
        #region ExportFormat

        public bool CreateAsPrintingTask { set; get; }
        /// <summary>
        /// Together with CanChangeCreateAsPrintingTask, this defaults to true, and only the
        /// enqueue-only path in Show turns it off.
        /// </summary>
        public bool ShowOnlyCurrentEmployeeOption { set; get; } = true;
        public bool ShowJobOptions { set; get; }
        public bool CanChangeCreateAsPrintingTask { set; get; } = true;
        public bool HideWeekTotals { set; get; }
        public DateTime? MinimumAvailableDate { set; get; }
        public TimesheetReportOrder SelectedOrderCriteria { get; set; }
        /// <summary>
        /// PDF is the starting format. It can only be changed while CreateAsPrintingTask is on and
        /// the picker is visible.
        /// </summary>
        public TaskExportFormat SelectedFormat { get; set; } = TaskExportFormat.PDF;

        #endregion
        //----------------------------------------------------------------------------------------
        #region DataItems

        public IEnumerable<TypedValueLabelItem<TimesheetReportOrder>> OrderCriteria { get; } = UtilAppLocalization.GetEnumTranslations<TimesheetReportOrder>().ToTypedValueLabels();
        /// <summary>
        /// A public field built once per model instance. The Unsorted conversion keeps the month
        /// order as GetMonths returns it.
        /// </summary>
        public IEnumerable<ValueLabelItem> Months = UtilLocalization.GetMonths(true).ToValueLabelsUnsorted();

        #endregion
        //----------------------------------------------------------------------------------------
    }
}
