/*
 * Pairs a company id with its customers keyed by id, possibly null.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.State.JobsAndExpenses.Data
{
    public record CustomersStateData(long IdCompany,
                                     Dictionary<long, Customer2>? Customers);
}
