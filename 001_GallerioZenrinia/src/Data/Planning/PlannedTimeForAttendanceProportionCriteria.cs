namespace Gallerio.Zenrinia.Data.Planning
{
    /// <summary>
    /// Indicates what time is to be taken into account to distribute the time for a project when doing allocations based on attendance records. <para />
    /// The value is used on jobs interval allocation computation.
    /// </summary>
    public enum PlannedTimeForAttendanceProportionCriteria
    {
        /// <summary>
        /// Proportions are computed using the destination working day actual worked time.
        /// </summary>
        ActualWorkedTime,
        /// <summary>
        /// Proportions are computed using the destination working day expected worked time according to employee schedule.
        /// If no planning exists then it may take the default time assigned to the employee (expected minutes per day field on employee view)
        /// </summary>
        ExpectedWorkedTime
    }
}
