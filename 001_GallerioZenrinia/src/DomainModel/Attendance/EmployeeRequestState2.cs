namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Employee petitions status
    /// </summary>
    public enum EmployeeRequestState2
    {
        /// <summary>
        /// Pending Approval
        /// </summary>
        WaitingApproval = 0,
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
