/*
 * Holds the export settings the dialog edits. The defaults are a fixed text file name, the whole
 * of the previous month as the date range, and the proportion criteria offered as translated enum
 * labels. The validator in the same folder checks these values.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.Data.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanningTimeDistribution;

public class ExportPlanningTimeDistributionDialogModel
{
    #region Constants

    private const string DefaultFileName = "Presenza per unità di pianificazione.txt";

    #endregion
    
    #region Properties

    public string Filename { get; set; } = DefaultFileName;

    /// <summary>
    /// Both dates come from the same month. For a today of 15 March, FromDate is the start of
    /// February and ToDate is the end of February, as GetStartOfMonth and GetEndOfMonth compute
    /// them.
    /// </summary>
    public DateTime FromDate { get; set; } = UtilDateTime.Today.AddMonths(-1).GetStartOfMonth();

    public DateTime ToDate { get; set; } = UtilDateTime.Today.AddMonths(-1).GetEndOfMonth();
    
    /// <summary>
    /// Until the user picks a criterion, this holds the enum's default (zero) value.
    /// </summary>
    public PlannedTimeForAttendanceProportionCriteria ProportionCriteriaSelected { get; set; }

    /// <summary>
    /// The label list is built once for each model instance and is read-only afterwards.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<PlannedTimeForAttendanceProportionCriteria>> ProportionCriterias { get; } =
        UtilAppLocalization.GetEnumTranslationLabels<PlannedTimeForAttendanceProportionCriteria>();
    
    #endregion
}
