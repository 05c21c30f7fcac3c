/*
 * The explicit values 1 and 2 leave the default value, zero, matching no member.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.TimesheetTotals {
    internal enum TimesheetTotalsType {
        FullWeeks = 1,
        ExactMonth = 2,
    }
}
