/*
 * Holds the dialog's form state: the target employees, the report date (today by default), the
 * translated order options and the chosen order, the export format (PDF by default) and the
 * manual-clocking highlight flag (on by default). The validator writes MinimumAvailableDate so
 * that its error message can show the limit.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.Data.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Reporting.Attendance
{
    public class DailyTimesheetReportDialogModel
    {
        public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

        public DateTime? Date { get; set; } = UtilDateTime.Today;

        /// <summary>
        /// Built once per instance from the enum translations, so each model created by Show reads
        /// them again.
        /// </summary>
        public IEnumerable<TypedValueLabelItem<TimesheetReportOrder>> OrderCriteria { get; } = UtilAppLocalization
            .GetEnumTranslations<TimesheetReportOrder>().ToTypedValueLabels();

        /// <summary>
        /// Holds the enum's default value until the user picks an order.
        /// </summary>
        public TimesheetReportOrder SelectedOrderCriteria { get; set; }

        public DateTime? MinimumAvailableDate { get; set; }

        public bool CreateAsPrintingTask { get; } = true;

        public TaskExportFormat SelectedFormat { get; set; } = TaskExportFormat.PDF;

        public bool HighlightManualClockings { get; set; } = true;

        public bool CanChangeCreateAsPrintingTask { get; }
    }
}
