namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Petitions approval status
    /// </summary>
    public enum EmployeeRequestApprovalState2
    {
        /// <summary>
        /// In revision
        /// </summary>
        WaitingApprovalByResponsible = 0,
        /// <summary>
        /// Assigned, pending acceptance from work area
        /// </summary>
        WaitingApprovalByOffice = 1,
        /// <summary>
        /// Automatic approval   
        /// </summary>
        AutomaticallyApproved = 2,
        /// <summary>
        /// Approved by Department responsible
        /// </summary>
        ApprovedByResponsible = 3,
        /// <summary>
        /// Approved by Office
        /// </summary>
        ApprovedByOffice  = 4,
        /// <summary>
        /// Rejecetd by Department responsible
        /// </summary>
        RejectedByResponsible = 5,
        /// <summary>
        /// Rejected by Office
        /// </summary>
        RejectedByOffice = 6,
        /// <summary>
        /// Approval, pending party acceptance superior execution 
        /// </summary>
        WaitingApprovalBySupervisor = 7,
        /// <summary>
        /// Accepted by major execution
        /// </summary>
        ApprovedBySupervisor = 8,
        /// <summary>
        /// Rejected by major execution
        /// </summary>
        RejectedBySupervisor = 9
    }
}
