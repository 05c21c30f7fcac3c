namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Types of actors that should be allowed to approve a job based on configuration.
    /// </summary>
    public enum JobApprovalActor
    {
        /// <summary>
        /// Approval is not required.
        /// </summary>
        None,
        /// <summary>
        /// Only employees with responsible role in the project can approve.
        /// </summary>
        ProjectResponsible,
        /// <summary>
        /// Employees in the employee responsible chain are allowed to approve the employee job.
        /// </summary>
        EmployeeResponsible,
        /// <summary>
        /// Only employees with the proper role configured in application parameters are allowed to approve jobs.
        /// </summary>
        Office
    }
}
