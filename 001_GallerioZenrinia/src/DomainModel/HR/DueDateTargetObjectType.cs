namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Indicates if an employee future expiry target object 
    /// that is kept inside an <see cref="QueryEmployeeExpiryResult"/> business object
    /// object. If not None, the object fields properly hold the object
    /// to which the query result row refenrs to.
    /// </summary>
    public enum DueDateTargetObjectType
    {
        /// <summary>
        /// The query result row has no specialised target object. It should
        /// rely on the query result properties that are always filled.
        /// </summary>
        None,
        /// <summary>
        /// The query result row refers to an EmployeeHealthCheck business object
        /// </summary>
        EmployeeHealthCheck,
        /// <summary>
        /// The query result row refers to an EmployeeCourse business object
        /// </summary>
        EmployeeCourse,
        /// <summary>
        /// The query result row refers to an EmployeeDueDate business object
        /// </summary>
        EmployeeDueDate
    }
}
