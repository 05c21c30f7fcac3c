namespace Gallerio.Zenrinia.DomainModel.Docs
{
    /// <summary>
    /// Implicit values from 0.
    /// </summary>
    public enum DocumentRuleType
    {
        /// <summary>
        /// Document will be associated to an employee
        /// </summary>
        AssociateToEmployee,
        /// <summary>
        /// Document will be assigned to a category
        /// </summary>
        AssignToCategory,
        /// <summary>
        /// Document will be assigned to a period
        /// </summary>
        AssignToPeriod
    }
}
