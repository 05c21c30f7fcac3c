using Zenrinia.Spa.Rpc.Jobs.Job;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Resources;
using Grpc.Core;

namespace Zenrinia.Spa.State.JobsAndExpenses;

/// <summary>
/// Holds the jobs of one company at a time, loaded on demand through the jobs RPC. A reload is
/// skipped when the requested company's jobs are already in State.
/// </summary>
public class JobsStateService : LoadableStateService<JobsStateService, Data.JobsStateData>
{
	private readonly IJobRpc _jobRpc;

	#region Constructor
	public JobsStateService(
		ILogger<JobsStateService> logger, IJobRpc jobRpc) : base(logger)
	{
		_jobRpc = jobRpc;
	}
	#endregion

	#region Public methods

	/// <summary>
	/// Company id 0 and null jobs mark that nothing has been loaded yet.
	/// </summary>
	protected override Data.JobsStateData CreateDefaultState()
		=> new Data.JobsStateData(0, null);


	/// <summary>
	/// Loads a company's jobs.
	/// </summary>
	public async Task LoadCompanyJobsAsync(long idCompany)
	{
		// Don't do anything if the company's jobs are already loaded.
		if (State.IdCompany == idCompany && State.CompanyJobs != null)
		{
			// For example, calling LoadCompanyJobsAsync(5) twice fetches only once. Calling it
			// next with 7 passes this check, and the jobs for 7 replace those for 5.
			Logger.LogInformation("Company jobs already up to date.");
			return;
		}

		try
		{
			var jobs = await _jobRpc.GetJobsAsync(idCompany);

			State = new Data.JobsStateData(idCompany, jobs);
			NotifyStateChanged();
		}
		catch (RpcException e)
		{
			// Only RPC errors are caught, and State keeps its previous company and jobs.
			Logger.LogError(e, "Error loading company jobs.");
			NotifyStateLoadingError(AppStrings.Error_LoadDataError);
		}
	}

	#endregion
}
