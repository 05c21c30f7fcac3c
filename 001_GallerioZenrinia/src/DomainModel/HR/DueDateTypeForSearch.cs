namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Types of due dates for table query
    /// </summary>
    public enum DueDateTypeForSearch
    {
        /// <summary>
        /// Term of contract
        /// </summary>
        ContractTerm = 0,
        /// <summary>
        /// End of trial period
        /// </summary>
        TrialPeriodEnd = 1,
        /// <summary>
        /// Expiration of residence permit
        /// </summary>
        ResidencePermitExpiry = 2,
        /// <summary>
        /// Expiration of course validity
        /// </summary>
        CourseValidityExpiry = 3,
        /// <summary>
        /// Validity of the medical examination
        /// </summary>
        SanitaryCheck = 4,
        /// <summary>
        /// Validity of the criminal record
        /// </summary>
        JudicialRecordExpiry = 5,
        /// <summary>
        /// Generic employee due date, 6.
        /// </summary>
        EmployeeDueDate = 6
    }
}
