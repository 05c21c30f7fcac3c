/*
 * Holds a month's expense entries and the ids of those with attachments; both lists start empty
 * and are filled after construction.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Rpc.Jobs.Data;

public class GetMonthExpenseEntriesResult
{
    public GetMonthExpenseEntriesResult()
    {
        ExpenseEntries = new List<ExpenseEntry2>();
        IdEntriesWithAttachments = new List<long>();
    }
    
    
    public List<ExpenseEntry2> ExpenseEntries { get; }
    public List<long> IdEntriesWithAttachments { get; }
}
