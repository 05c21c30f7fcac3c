namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Expense causal types 
    /// </summary>
    public enum ExpenseCausalType2
    {
        /// <summary>
        /// Standard
        /// </summary>
        Standard = 0,
        /// <summary>
        /// Mileage Reimbursement
        /// </summary>
        MileageReimbursement = 1
    }
}
