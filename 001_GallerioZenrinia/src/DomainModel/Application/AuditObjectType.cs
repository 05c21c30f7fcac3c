/*
 * Names the kinds of object an audit trail entry can refer to.
 */
namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Object types tracked by the audit trail
    /// </summary>
    public enum AuditObjectType
    {
        /// <summary>
        /// Values are implicit and positional, from Employee as 0 to EmployeeDueDate as 14. New
        /// kinds therefore go at the end so existing numbers stay the same.
        /// </summary>
        Employee,
        EmployeeCourse,
        EmployeeCourseSession,
        Timetable,
        ClockingModel,
        EmployeeHealthCheck,
        EmployeeHealthCheckAttribute,
        EmployeeEvent,
        EmployeeProtectionDevice,
        EmployeeWorkRisk,
        CompanyAsset,
        SanitaryAttribute,
        ProtectionDevice,
        WorkRisk,
        EmployeeDueDate
    }
}
