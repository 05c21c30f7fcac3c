namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Object to which an attachment belongs
    /// </summary>
    public enum AttachmentTargetType
    {
        /// <summary>
        /// Values are implicit from 0; inserting a member shifts the numbers of the ones after it.
        /// </summary>
        Employee,
        Course,
        EmployeeCourse,
        EmployeeEvent,
        EmployeeHealthCheck,
        ExpenseEntry,
        Job,
        Document,
        EmployeeDueDate,
        CompanyConfiguration,
        EmployeeProtectionDevice
    }
}
