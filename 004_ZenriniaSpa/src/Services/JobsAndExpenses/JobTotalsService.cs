/*
 * Fetches job entry info through the jobs RPC for the given arguments. It wraps each returned item
 * in a JobTotalEntryDataView inside a JobTotalsDataForGrid, keeping the order the RPC returned.
 */
using Gallerio.Zenrinia.Data.Jobs;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Rpc.Jobs.Job;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Services.JobsAndExpenses.Data;

namespace Zenrinia.Spa.Services.JobsAndExpenses;

public class JobTotalsService : IJobTotalsService
{
    private readonly IJobRpc _jobRpc;

    public JobTotalsService(IJobRpc jobRpc)
    {
        _jobRpc = jobRpc;
    }

    public async Task<JobTotalsDataForGrid> GetJobTotalsDataForGridAsync(GetJobEntriesInfoArgs args)
    {
        var response = await _jobRpc.GetJobEntriesInfoAsync(args);

        return await BuildResultForGridAsync(response);
    }

    private async Task<JobTotalsDataForGrid> BuildResultForGridAsync(IEnumerable<JobEntryInfoData> resp)
    {
        var result = new JobTotalsDataForGrid();
        // An empty response gives an empty RowItems list.
        result.RowItems.AddRange(resp.Select(o => new JobTotalEntryDataView(o)).ToList());

        await Task.CompletedTask;

        return result;
    }
}
