/*
 * Carries the period, company, employees and optional filters that
 * ExpenseEntryRpc.GetExpenseEntriesInfoAsync copies into its request; a null or empty filter is
 * left out of the request.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Rpc.Jobs.Data;

public class GetExpenseEntriesInfoArgs
{
    public long IdCompany { get; set; }

    public IEnumerable<long> IdEmployees { get; set; } = null!;

    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }

    public IEnumerable<long>? IdExpenseCausalFilter { get; set; }

    public IEnumerable<long?>? IdCustomerFilter { get; set; }

    public IEnumerable<ExpenseApprovalState2>? ApprovalStateFilter { get; set; }
}
