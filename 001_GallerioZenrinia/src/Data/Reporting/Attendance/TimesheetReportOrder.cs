namespace Gallerio.Zenrinia.Data.Reporting.Attendance
{
    /// <summary>
    /// Sort order for the timesheet report.
    /// </summary>
    public enum TimesheetReportOrder
    {
        /// <summary>
        /// Value 0, used when no explicit order is chosen.
        /// </summary>
        Default,
        /// <summary>
        /// Order employees by branch, then for registration number and then by employee name.
        /// </summary>
        Branch_RegistrationNumber_EmployeeName,
        /// <summary>
        /// Order employees by employee code
        /// </summary>
        EmployeeCode
    }
}
