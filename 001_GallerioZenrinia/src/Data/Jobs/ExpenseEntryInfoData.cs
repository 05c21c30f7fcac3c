using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Gallerio.Zenrinia.Data.Jobs
{
    /// <summary>
    /// One expense of an employee as the expense totals search returns it.
    /// </summary>
    public class ExpenseEntryInfoData
    {
        public long Id { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public DateTime EntryDate { get; set; }
        public long IdEmployee { get; set; }
        public long IdJob { get; set; }
        public long IdExpenseCausal { get; set; }
        public long IdCustomer { get; set; }
        public decimal Quantity { get; set; }
        public decimal Amount { get; set; }
        public string Description { get; set; } = string.Empty;
        public ExpenseApprovalState2 ApprovalState { get; set; }
        public DateTime? ApprovalDateTime { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Updated { get; set; }
        public long? IdUserCreated { get; set; }
        public long? IdUserUpdated { get; set; }
        /// <summary>
        /// True when at least one attachment is stored for the expense.
        /// </summary>
        public bool HasAttachments { get; set; }
    }
}
