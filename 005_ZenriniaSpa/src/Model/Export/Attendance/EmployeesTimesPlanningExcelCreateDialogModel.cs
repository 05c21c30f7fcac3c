/*
 * Carries the year and month chosen for an employee time-planning Excel export, defaulting to the
 * current month from UtilDateTime.Today unless the two-argument constructor supplies them.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.Export.Attendance
{
    public class EmployeesTimesPlanningExcelCreateDialogModel
    {
        public int Year { get; set; } = UtilDateTime.Today.Year;
        public int Month { get; set; } = UtilDateTime.Today.Month;
        public EmployeesTimesPlanningExcelCreateDialogModel()
        {

        }
        public EmployeesTimesPlanningExcelCreateDialogModel(int year, int month)
        {
            Year = year;
            Month = month;
        }
    }
}
