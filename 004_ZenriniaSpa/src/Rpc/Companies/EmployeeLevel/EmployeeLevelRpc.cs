/*
 * Forwards employee level reads, deletes and saves from the domain layer to the generated gRPC
 * client, converting between EmployeeLevel2 entities and their DTOs along the way. Each method
 * builds one request, awaits the injected client directly and maps the reply. No state beyond the
 * client is held.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Grpc.Services.Companies.EmployeeLevel;
using Zenrinia.Grpc.Shared.Extensions.Model.Companies;
using Zenrinia.Spa.Helpers;
using EmployeeLevelGrpcClient = Zenrinia.Grpc.Services.Companies.EmployeeLevel.EmployeeLevelGrpcService.EmployeeLevelGrpcServiceClient;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeLevel
{
	/// <summary>Rpc that handles calls to EmployeeLevelGrpcService.</summary>
	public class EmployeeLevelRpc : IEmployeeLevelRpc
	{
		/// <summary>
		/// Injected client used by all four methods. It is set once in the constructor.
		/// </summary>
		private readonly EmployeeLevelGrpcClient _employeeLevelClient;

		/// <param name="employeeLevelClient">EmployeeLevelClient.</param>
		public EmployeeLevelRpc(EmployeeLevelGrpcClient employeeLevelClient)
		{
			_employeeLevelClient = employeeLevelClient;
		}

		/// <inheritdoc />
		public async Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.EmployeeLevel2>> GetEmployeeLevelsAsync(long idCompaniesGroup)
		{
			var result = await _employeeLevelClient.GetEmployeeLevelsAsync(new GetEmployeeLevelsRequest { IdCompaniesGroup = idCompaniesGroup });
			return result.EmployeeLevels.ToEntities();
		}

		/// <inheritdoc />
		public async Task<Gallerio.Zenrinia.DomainModel.Companies.EmployeeLevel2> GetEmployeeLevelAsync(long id)
		{
			// Returns null when the reply has no employee level, because ?. skips the conversion.
			return (await _employeeLevelClient.GetEmployeeLevelAsync(new GetEmployeeLevelRequest { Id = id })).EmployeeLevel?.ToEntity();
		}

		/// <inheritdoc />
		public async Task DeleteEmployeeLevelAsync(long id)
		{
			await _employeeLevelClient.DeleteEmployeeLevelAsync(new DeleteEmployeeLevelRequest { Id = id });
		}

		/// <inheritdoc />
		public async Task<Gallerio.Zenrinia.DomainModel.Companies.EmployeeLevel2> SaveEmployeeLevelAsync(Gallerio.Zenrinia.DomainModel.Companies.EmployeeLevel2 entity)
		{
			var req = new SaveEmployeeLevelRequest { EmployeeLevel = entity.ToDto() };
			// The saved level is taken from the reply rather than from the argument, so the caller
			// receives the service's copy.
			var ret = (await _employeeLevelClient.SaveEmployeeLevelAsync(req)).EmployeeLevel;
			return ret.ToEntity();
		}
	}
}
