/*
 * Holds the filters for searching employee health checks. The date range defaults from the start
 * of the current month through today. Whether the range applies to the check date or the next
 * check date is chosen from two options labelled from MainStrings. Three flags narrow results to
 * not suitable, with limitations or with prescriptions. FilterDateType starts at the enum's zero
 * value until one is picked.
 */
using System.Collections.Generic;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Model.HR.EmployeeHealthChecks
{
    public class EmployeeHealthChecksSearchModel
    {
        public DateTime? FromDate { get; set; } = UtilDateTime.GetStartOfMonth(DateTime.Today);
        public DateTime? ToDate { get; set; } = UtilDateTime.Today;

        public EmployeeHealthChecksSearchModel()
        {
            FilterDateTypes = new TypedValueLabelItem<EmployeeHealthCheckFilterDateType>[]
            {
                new(EmployeeHealthCheckFilterDateType.CheckDate, MainStrings.EmployeeHealthCheckFilterDateType_CheckDate),
                new(EmployeeHealthCheckFilterDateType.NextCheckDate, MainStrings.EmployeeHealthCheckFilterDateType_NextCheckDate)
            };
        }

        public EmployeeHealthCheckFilterDateType FilterDateType { get; set; }
        public bool NotSuitable { get; set; }
        public bool WithLimitations { get; set; }
        public bool WithPrescriptions { get; set; }
        public IEnumerable<TypedValueLabelItem<EmployeeHealthCheckFilterDateType>> FilterDateTypes { get; init; }
    }
}
