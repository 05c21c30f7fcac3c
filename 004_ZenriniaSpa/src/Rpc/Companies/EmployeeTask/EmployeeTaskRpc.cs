/*
 * Passes employee task reads, deletes and saves between the domain layer and the generated gRPC
 * client, converting EmployeeTask2 entities to DTOs and back. Every method sends a single request
 * through the injected client without GrpcClientHelper.Call and maps the reply. The client is the
 * only state kept.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.EmployeeTask;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using Zenrinia.Spa.Helpers;
using EmployeeTaskGrpcClient = Zenrinia.Grpc.Services.Companies.EmployeeTask.EmployeeTaskGrpcService.EmployeeTaskGrpcServiceClient;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeTask
{
	/// <summary>Rpc that handles calls to EmployeeTaskGrpcService.</summary>
	public class EmployeeTaskRpc : IEmployeeTaskRpc
	{
		/// <summary>
		/// Client injected through the constructor and used unchanged by every method.
		/// </summary>
		private readonly EmployeeTaskGrpcClient _employeeTaskClient;

		/// <param name="employeeTaskClient">EmployeeTaskClient.</param>
		public EmployeeTaskRpc(EmployeeTaskGrpcClient employeeTaskClient)
		{
			_employeeTaskClient = employeeTaskClient;
		}

		/// <inheritdoc />
		public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.EmployeeTask2>> GetEmployeeTasksAsync(long idCompaniesGroup)
		{
			var result = await _employeeTaskClient.GetEmployeeTasksAsync(new GetEmployeeTasksRequest { IdCompaniesGroup = idCompaniesGroup });
			return result.EmployeeTasks.ToEntities();
		}

		/// <inheritdoc />
		public async Task<Gallerio.Zenrinia.DomainModel.Companies.EmployeeTask2> GetEmployeeTaskAsync(long id)
		{
			// A reply without an employee task yields null, because ?. skips ToEntity.
			return (await _employeeTaskClient.GetEmployeeTaskAsync(new GetEmployeeTaskRequest { Id = id })).EmployeeTask?.ToEntity();
		}

		/// <inheritdoc />
		public async Task DeleteEmployeeTaskAsync(long id)
		{
			await _employeeTaskClient.DeleteEmployeeTaskAsync(new DeleteEmployeeTaskRequest { Id = id });
		}

		/// <inheritdoc />
		public async Task<Gallerio.Zenrinia.DomainModel.Companies.EmployeeTask2> SaveEmployeeTaskAsync(Gallerio.Zenrinia.DomainModel.Companies.EmployeeTask2 entity)
		{
			var req = new SaveEmployeeTaskRequest { EmployeeTask = entity.ToDto() };
			// The result comes from the service's reply rather than the entity passed in, so
			// callers see the service's copy.
			var ret = (await _employeeTaskClient.SaveEmployeeTaskAsync(req)).EmployeeTask;
			return ret.ToEntity();
		}
	}
}
