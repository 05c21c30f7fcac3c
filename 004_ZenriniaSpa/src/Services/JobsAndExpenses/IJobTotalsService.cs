/*
 * Builds job totals grid data from a single GetJobEntriesInfoArgs query argument.
 */
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Services.JobsAndExpenses.Data;

namespace Zenrinia.Spa.Services.JobsAndExpenses;

public interface IJobTotalsService {

    Task<JobTotalsDataForGrid> GetJobTotalsDataForGridAsync(GetJobEntriesInfoArgs args);
}
