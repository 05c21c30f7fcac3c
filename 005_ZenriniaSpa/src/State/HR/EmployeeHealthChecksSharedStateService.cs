using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using System.Linq;
using System;

namespace Zenrinia.Spa.State.HR
{
	/// <summary>
	/// EmployeeHealthChecks shared state services. <br/>
	/// Can not read all employee health checks because an IdEmployee is necessary
	/// </summary>
	public class EmployeeHealthChecksSharedStateService : EntitySharedStateServiceBase<EmployeeHealthCheck2>
	{
		/// <summary>
		/// Health checks are always read per employee, so no list is cached under the
		/// "employee-health-checks" key.
		/// </summary>
		private readonly IEmployeeHealthCheckRpc _healthCheckRpc;
		private readonly IApplicationContextProvider _applicationContextProvider;

		public EmployeeHealthChecksSharedStateService(
			IApplicationContextProvider applicationContextProvider,
			ICacheService cache,
			IEmployeeHealthCheckRpc healthCheckRpc,
			ILogger<EmployeeHealthChecksSharedStateService> logger,
			ISharedStateRegistryService sharedStateRegistryService
		) : base("employee-health-checks", cache, logger, sharedStateRegistryService)
		{
			_applicationContextProvider = applicationContextProvider;
			_healthCheckRpc = healthCheckRpc;
		}

		/// <summary>
		/// Can not read all employee health checks because an IdEmployee is necessary
		/// </summary>
		/// <exception cref="NotImplementedException"></exception>
		public override Task<IReadOnlyList<EmployeeHealthCheck2>> GetEntitiesAsync()
			=> throw new NotImplementedException("Can not read all entities for this entity type.");

		/// <summary>
		/// Reads the health checks of the given employee
		/// </summary>
		public async Task<IReadOnlyList<EmployeeHealthCheck2>> GetEntitiesAsync(long idEmployee)
		{
			return (await GetOrLoadCachedEntitiesAsync(idEmployee)).AsReadOnly();
		}

		public override async Task<EmployeeHealthCheck2> GetEntityAsync(long id, bool forceReload)
		{
			// No cached lookup happens, so every call is remote and forceReload is ignored.
			EmployeeHealthCheck2? healthCheck = null;

			if (healthCheck == null)
			{
				healthCheck = await _healthCheckRpc.GetEmployeeHealthCheckAsync(id);

				// Put store
				if (healthCheck != null)
					await SetEntityAsync(healthCheck);
			}
			return healthCheck;
		}

		public override async Task DeleteEntityAsync(long id)
		{
			// The remote delete runs first. If it fails, nothing is removed locally and no delete
			// notification is sent.
			await _healthCheckRpc.DeleteEmployeeHealthCheckAsync(id);
			await RemoveEntityAsync(id);
			await NotifyStateChangedAsync(new StateChangedEventArgs(id, StateChangeReason.Removed));
		}

		/// <summary>
		/// The plain overload throws. Saving needs the attributes, so callers must use the overload
		/// below.
		/// </summary>
		public override Task<EmployeeHealthCheck2> SaveEntityAsync(EmployeeHealthCheck2 entity)
			=> throw new NotImplementedException();

		/// <summary>
		/// IdEmployeeHealthCheckToRenew may be null and is passed to the server as given.
		/// </summary>
		public async Task<EmployeeHealthCheck2> SaveEntityAsync(EmployeeHealthCheck2 entity, IEnumerable<EmployeeHealthCheckAttribute2> attributes, long? IdEmployeeHealthCheckToRenew)
		{
			bool isNew = entity.IsNew();
			// isNew is read before this call, because the entity the server returns replaces the
			// one passed in.
			entity = await _healthCheckRpc.SaveEmployeeHealthCheckAsync(entity, attributes, IdEmployeeHealthCheckToRenew);
			await SetEntityAsync(entity, isNew);
			return entity;
		}

		#region Support

		private async Task<List<EmployeeHealthCheck2>> LoadEmployeeHealthChecksAsync(long idEmployee)
		{
			if (_applicationContextProvider.IsAuthenticated)
				return (await _healthCheckRpc.GetEmployeeHealthChecksAsync(idEmployee)).ToList();
			else
				return new List<EmployeeHealthCheck2>();
		}

		// Note: this method is defined to reutilize the code and in case we will need to cache our own list of entities
		private async Task<List<EmployeeHealthCheck2>> GetOrLoadCachedEntitiesAsync(long idEmployee)
		{
			// Always remote. The result is never stored, so two calls can return different lists.
			return await LoadEmployeeHealthChecksAsync(idEmployee);
		}

		#endregion

	}
}
