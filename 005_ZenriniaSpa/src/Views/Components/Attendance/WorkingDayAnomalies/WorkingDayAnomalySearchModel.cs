/*
 * Holds the anomaly search filters: a date range that starts at today for both ends, and the
 * chosen anomaly level along with its translated choices, which are loaded in the constructor.
 */
using System;
using System.Collections.Generic;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.WorkingDayAnomalies
{
    internal class WorkingDayAnomalySearchModel
    {
        public DateTime? FromDate { get; set; } = UtilDateTime.Today;
        public DateTime? ToDate { get; set; } = UtilDateTime.Today;
        
        public WorkingDayAnomalySearchModel()
        {
            AnomalyLevelsToSearch = UtilAppLocalization.GetEnumTranslationLabels<WorkingDayAnomaliesLevelSearch>();
        }
        
        public WorkingDayAnomaliesLevelSearch AnomalyLevelToSearch { get; set; }
        
        public IEnumerable<TypedValueLabelItem<WorkingDayAnomaliesLevelSearch>> AnomalyLevelsToSearch { get; }
    }
}
