namespace Gallerio.Zenrinia.DomainModel.Companies
{
    /// <summary>
    /// Employee distinct clocking management types configuration
    /// </summary>
    public enum EmployeeClockingsManagementType2
    {
        /// <summary>
        /// Employee must clock in
        /// </summary>
        MustClockIn = 0,
        /// <summary>
        /// Do not clock in -> Mark attendance for the whole working day
        /// </summary>
        DoNotClockIn = 1,
        /// <summary>
        /// Clocks of the worker are only assigned to the start interval of the day (for hospitals)
        /// </summary>
        OnlyClockInOnEnter = 2,
        /// <summary>
        /// The employee's clockings are only assigned to their start and end bands
        /// </summary>
        OnlyClockInBands = 3
    }
}
