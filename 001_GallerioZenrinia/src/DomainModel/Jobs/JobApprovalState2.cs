namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// State of job approval state
    /// </summary>
    public enum JobApprovalState2
    {
        /// <summary>
        /// Pending Approval
        /// </summary>
        New = 0,
        /// <summary>
        /// Approved
        /// </summary>
        Approved = 1,
        /// <summary>
        /// Rejected
        /// </summary>
        Rejected = 2
    }
}
