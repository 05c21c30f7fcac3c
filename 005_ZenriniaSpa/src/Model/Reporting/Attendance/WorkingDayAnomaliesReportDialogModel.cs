/*
 * Holds the inputs a report dialog edits: a nullable date range whose two ends both start at
 * today, a chosen anomaly level, and the printing-task flags.
 */
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Attendance.WorkingDayAnomalies;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.Reporting.Attendance;

public class WorkingDayAnomaliesReportDialogModel
{
    public DateTime? FromDate { get; set; } = UtilDateTime.Today;
        
    public DateTime? ToDate { get; set; } = UtilDateTime.Today;

    public WorkingDayAnomaliesLevelSearch AnomalyLevelSelected { get; set; }

    public bool CreateAsPrintingTask { get; set; }

    public bool CanChangeCreateAsPrintingTask { get; set; } = true;

    /// <summary>
    /// Getter-only with an initializer, so the localized label list is built once when the model is
    /// created and cannot be replaced.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<WorkingDayAnomaliesLevelSearch>> AnomalyLevels { get; } = UtilAppLocalization.GetEnumTranslationLabels<WorkingDayAnomaliesLevelSearch>();
}
