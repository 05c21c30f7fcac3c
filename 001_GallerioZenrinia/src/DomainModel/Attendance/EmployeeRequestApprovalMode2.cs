namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Employee petitions approval mode
    /// </summary>
    public enum EmployeeRequestApprovalMode2
    {
        /// <summary>
        /// Automatically approved
        /// </summary>
        Approve = 0,
        /// <summary>
        /// Needs to be approved by boss
        /// </summary>
        ResponsibleApproval = 1,
        /// <summary>
        /// Only approval from HR department
        /// </summary>
        OfficeApproval = 2,
        /// <summary>
        /// Needs approval from boss and HR department
        /// </summary>
        ResponsibleAndOfficeApproval = 3,
        /// <summary>
        /// Needs approval from boss and supervisor
        /// </summary>
        ResponsibleAndSupervisorApproval = 4,
        /// <summary>
        /// Needs approval from boss, supervisor and HR department
        /// </summary>
        ResponsibleAndSupervisorAndOfficeApproval = 5
    }
}
