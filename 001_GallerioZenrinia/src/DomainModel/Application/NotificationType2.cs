/*
 * Names the notification kinds. Undefined comes first, so it is the default value 0 of any field
 * that is never set.
 */
namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Kinds of notifications
    /// </summary>
    public enum NotificationType2
    {
        Undefined,
        EmployeeAssignedToProjects,
        EmployeeRequestApprovalOrRejection,
        ApprovalsWaiting,
        HRDueDates,
        TimesheetAnomalies
    }
}
