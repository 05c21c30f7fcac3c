/*
 * Holds the filters for searching employee courses: a keyword and a date range from the first of
 * this month to today. It also records which date field the range applies to. The constructor
 * offers completion date and expiry date as the two choices, labelled from DataStrings.
 * FilterDateType starts at the enum's zero value until one is picked.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.Data;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Model.HR.EmployeeCourses
{
    public class EmployeeCoursesSearchModel
    {
        public DateTime? FromDate { get; set; } = UtilDateTime.GetStartOfMonth(DateTime.Today);
        public DateTime? ToDate { get; set; } = UtilDateTime.Today;
        public string SearchKeyword { get; set; } = string.Empty;

        public EmployeeCoursesSearchModel()
        {
            FilterDateTypes = new TypedValueLabelItem<EmployeeCourseFilterDateType>[]
            {
                new(EmployeeCourseFilterDateType.CompletionDate, DataStrings.EmployeeCourseInfoDataView_CompletionDate),
                new(EmployeeCourseFilterDateType.ExpiryDate, DataStrings.EmployeeCourseInfoDataView_ExpiryDate),
            };
        }

        public EmployeeCourseFilterDateType FilterDateType { get; set; }
        public IEnumerable<TypedValueLabelItem<EmployeeCourseFilterDateType>> FilterDateTypes { get; init; }
    }
}
