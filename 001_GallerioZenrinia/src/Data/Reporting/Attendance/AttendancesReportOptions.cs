/*
 * Settings for the attendance report: flags that choose which totals and columns are printed, the
 * sort order, and the time format used for output.
 */
namespace Gallerio.Zenrinia.Data.Reporting.Attendance
{
    public class AttendancesReportOptions
    {
        public bool PrintOtherBaseVoicesAsHours { get; set; }
        public bool PrintPresenceTotals { get; set; }
        public bool PrintOvertimeTotals { get; set; }
        public bool PrintAbsenceTotals { get; set; }
        public bool PrintOtherTotals { get; set; }
        public bool PrintBranchCode { get; set; }
        public bool PrintNumericTotals { get; set; }
        public AttendancesReportOrder Order { get; set; }
        /// <summary>
        /// The global:: prefix makes Zenrinia.Commons resolve from the root namespace, because
        /// inside Gallerio.Zenrinia a bare Zenrinia would bind to that enclosing namespace instead.
        /// </summary>
        public global::Zenrinia.Commons.Util.TimeFormat PrintTimeFormat { get; set; }
    }
}
