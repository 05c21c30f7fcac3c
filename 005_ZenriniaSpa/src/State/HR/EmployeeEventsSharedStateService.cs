using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.HR;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.HR.EmployeeEvents;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using System.Linq;


namespace Zenrinia.Spa.State.HR
{
	/// <summary>
	/// EmployeeEvents shared state services. <br/>
	/// Can not read all employee events because an IdEmployee is necessary
	/// </summary>
	public class EmployeeEventsSharedStateService : EntitySharedStateServiceBase<EmployeeEvent2>
	{
		/// <summary>
		/// Events are always read per employee, so no list is cached under the "employee-events"
		/// key.
		/// </summary>
		private readonly IEmployeeEventRpc _eventRpc;
		private readonly IApplicationContextProvider _applicationContextProvider;

		public EmployeeEventsSharedStateService(
			IApplicationContextProvider applicationContextProvider,
			ICacheService cache,
			IEmployeeEventRpc eventRpc,
			ILogger<EmployeeEventsSharedStateService> logger,
			ISharedStateRegistryService sharedStateRegistryService
		) : base("employee-events", cache, logger, sharedStateRegistryService)
		{
			_applicationContextProvider = applicationContextProvider;
			_eventRpc = eventRpc;
		}

		/// <summary>
		/// Can not read all employee events because an IdEmployee is necessary
		/// </summary>
		/// <exception cref="NotImplementedException"></exception>
		public override Task<IReadOnlyList<EmployeeEvent2>> GetEntitiesAsync()
			=> throw new NotImplementedException("Can not read all entities for this entity type.");

		/// <summary>
		/// Reads the events of the given employee
		/// </summary>
		public async Task<IReadOnlyList<EmployeeEvent2>> GetEntitiesAsync(long idEmployee)
		{
			return (await GetOrLoadCachedEntitiesAsync(idEmployee)).AsReadOnly();
		}

		public override async Task<EmployeeEvent2> GetEntityAsync(long id, bool forceReload)
		{
			// No cached lookup happens here, so every call is remote whatever forceReload is, and
			// the null check below always passes.
			EmployeeEvent2? employeEvent = null;

			if (employeEvent == null)
			{
				employeEvent = await _eventRpc.GetEmployeeEventAsync(id);

				// Put store
				if (employeEvent != null)
					await SetEntityAsync(employeEvent);
			}
			return employeEvent;
		}

		public override async Task DeleteEntityAsync(long id)
		{
			await _eventRpc.DeleteEmployeeEventAsync(id);
			await RemoveEntityAsync(id);
			// Unlike the cached services, this one raises an explicit delete notification with the
			// id after removing the entity.
			await NotifyStateChangedAsync(new StateChangedEventArgs(id, StateChangeReason.Removed));
		}

		public override async Task<EmployeeEvent2> SaveEntityAsync(EmployeeEvent2 entity)
		{
			bool isNew = entity.IsNew();

			entity = await _eventRpc.SaveEmployeeEventAsync(entity);
			await SetEntityAsync(entity, isNew);

			return entity;
		}

		#region Support

		/// <summary>
		/// Returns an empty list when not signed in, whatever idEmployee is.
		/// </summary>
		private async Task<List<EmployeeEvent2>> LoadEmployeeEventsAsync(long idEmployee)
		{
			if (_applicationContextProvider.IsAuthenticated)
				return (await _eventRpc.GetEmployeeEventsAsync(idEmployee)).ToList();
			else
				return new List<EmployeeEvent2>();
		}

		// Note: this method is defined to reutilize the code and in case we will need to cache our own list of entities
		private async Task<List<EmployeeEvent2>> GetOrLoadCachedEntitiesAsync(long idEmployee)
		{
			// Every call reaches the server, since the result is never stored.
			return await LoadEmployeeEventsAsync(idEmployee);
		}


		#endregion
	}
}
