namespace Gallerio.Zenrinia.Data.Reporting.Attendance
{
    /// <summary>
    /// Sort order for the attendances report.
    /// </summary>
    public enum AttendancesReportOrder
    {
        /// <summary>
        /// Value 0, used when no explicit order is chosen.
        /// </summary>
        Default,
        /// <summary>
        /// Order employees by employee second last name, first last name and name
        /// </summary>
        EmployeeName,
        /// <summary>
        /// Order employees by employee code
        /// </summary>
        EmployeeCode
    }
}
