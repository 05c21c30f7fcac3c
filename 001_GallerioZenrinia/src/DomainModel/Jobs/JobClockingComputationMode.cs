namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Job computation mode by clocking-in or clocking-out.<para />
    /// Importats note: The clocking must be paired. No odd clockings are allowed.
    /// </summary>
    public enum JobClockingComputationMode
    {
        /// <summary>
        /// The clocking spans a single interval between the first entering clocking and the last exiting clocking.
        /// </summary>
        SingleInterval,
        /// <summary>
        /// The clocking represent multiples intervals. The first and the second are for the first job, the following pair for the second job
        /// and so on until the last pair of clockings that represents the last job.<para />
        /// The job for the last pair of clockings is assigned to the remaining attendance bands intervals.<para />
        /// </summary>
        Cascading
    }

    /// <summary>
    /// Job computation mode
    /// </summary>
    public enum JobComputationMode
    {
        /// <summary>
        /// Calculated based on attendance band configuration
        /// </summary>
        ByAttendanceBands,
        /// <summary>
        /// Based on clockings registered for the job
        /// </summary>
        ByClockings
    }
}
