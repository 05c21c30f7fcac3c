/*
 * Holds the weekly timesheet dialog's option values, which the dialog binds to its inputs and
 * copies into the print arguments on confirm.
 */
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance;

public class WeeklyTimesheetReportDialogModel {

    public bool ShowOnlyCurrentEmployeeOption { get; set; }

    public bool CreateAsPrintingTask { get; set; } = false;
    
    public bool HideWeeklyTotals { get; set; } = false;

    public bool PrintRemarks { get; set; } = false;

    public bool CanChangeCreateAsPrintingTask { get; set; } = true;

    public bool HighlightManualClockings { get; set; } = true;

    public bool OnlyCurrentEmployee { get; set; } = true;

    public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

    /// <summary>
    /// Built once per model instance from the translated TimesheetReportOrder values and exposed
    /// read-only as the order dropdown's data.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<TimesheetReportOrder>> OrderCriteria { get; } = UtilAppLocalization.GetEnumTranslations<TimesheetReportOrder>().ToTypedValueLabels<TimesheetReportOrder, string>();

    public TimesheetReportOrder SelectedOrderCriteria { get; set; }

    public DateTime? MinimumAvailableDate { get; set; }

    /// <summary>
    /// Defaults to UtilDateTime.Today when the model is created; Show overrides it only with a
    /// non-null reference date.
    /// </summary>
    public DateTime? InWeekDate { get; set; } = UtilDateTime.Today;

    /// <summary>
    /// Stays PDF unless the user picks another format in the printing-task options.
    /// </summary>
    public TaskExportFormat SelectedFormat { get; set; } = TaskExportFormat.PDF;
}
