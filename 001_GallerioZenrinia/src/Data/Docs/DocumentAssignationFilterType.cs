namespace Gallerio.Zenrinia.Data.Docs
{
    /// <summary>
    /// Selects how a document query filters by assignment; None is 0, so an unset filter does no
    /// filtering.
    /// </summary>
    public enum DocumentAssignationFilterType
    {
        /// <summary>
        /// No filtering is done.
        /// </summary>
        None = 0,

        /// <summary>
        /// Only documents assigned to current company are filtered.
        /// </summary>
        CompanyAssigned = 1,

        /// <summary>
        /// Only documents not assigned to any company are filtered.
        /// </summary>
        NotAssigned = 2,

        /// <summary>
        /// Only the documents assigned to the employee given by the IdEmployee in the query are filtered.
        /// </summary>
        AssignedToEmployee = 3
    }
}
