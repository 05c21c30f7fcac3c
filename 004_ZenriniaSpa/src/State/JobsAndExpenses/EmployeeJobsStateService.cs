/*
 * Holds, per employee, the jobs assigned to them and the jobs other employees are using, loaded on
 * demand from the jobs RPC. Each load signals loading, replaces State with a new state object and
 * then notifies, or reports an error when the RPC fails.
 */
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Rpc.Jobs.Job;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Resources;
using Grpc.Core;

namespace Zenrinia.Spa.State.JobsAndExpenses;

public class EmployeeJobsStateService : LoadableStateService<EmployeeJobsStateService, Data.EmployeesJobsStateData>
{
	private readonly IJobRpc _jobRpc;

	#region Constructor
	public EmployeeJobsStateService(
		ILogger<EmployeeJobsStateService> logger, IJobRpc jobRpc) : base(logger)
	{
		_jobRpc = jobRpc;
	}
	#endregion

	#region Public methods

	protected override Data.EmployeesJobsStateData CreateDefaultState()
		=> new Data.EmployeesJobsStateData(new Data.EmployeesJobsCollection());


	/// <summary>
	/// Load employee's jobs (employee's assigned jobs plus jobs in use by other employees).
	/// </summary>
	public async Task LoadEmployeeJobsAsync(long idEmployee)
	{
		// Signalled before the remote call so listeners can show progress until the changed or
		// error notification follows.
		NotifyStateIsLoading();

		try
		{
			GetEmployeeJobsResult result = await _jobRpc.GetEmployeeJobsAsync(idEmployee);

			// The fetched jobs are added for this idEmployee, and the resulting collection is
			// wrapped in a new state object rather than changing the current one.
			var employeesJobsCollection = State.EmployeesJobs.AddInNewInstance(idEmployee, result.AssignedJobs, result.OtherJobsInUse);

			State = new Data.EmployeesJobsStateData(employeesJobsCollection);
			NotifyStateChanged();
		}
		catch (RpcException e)
		{
			Logger.LogError(e,"Error loading employee's jobs.");
			NotifyStateLoadingError(AppStrings.Error_LoadDataError);
		}
	}

	#endregion
}
