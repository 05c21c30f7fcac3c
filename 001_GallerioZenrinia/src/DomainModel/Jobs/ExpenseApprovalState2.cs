using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Expense approval state
    /// </summary>
    public enum ExpenseApprovalState2
    {
        /// <summary>
        /// Pending Approval
        /// </summary>
        New = 0,
        /// <summary>
        /// Approved
        /// </summary>
        Approved = 1,
        /// <summary>
        /// Rejected
        /// </summary>
        Rejected = 2
    }
}
