namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Represents different voice results statuses a result or voice item can have.
    /// </summary>
    public enum ArchivedResultType2
    {
        /// <summary>
        /// Corresponds to results that should be computed by the proper task.
        /// </summary>
        Computed = 0,
        /// <summary>
        /// These are computation results which had as source other computations and should be automatically recalculated in case any data related to the source computation is updated.
        /// </summary>
        Recalculated = 1,
        /// <summary>
        /// Manual data that should not be altered in any processing of the employee attendance data.
        /// </summary>
        Manual = 2
    }
}
