/*
 * Caches the employee periods of the current company under a fixed key and exposes them as an
 * array. It derives from SharedStateServiceBase rather than the entity base used by the other
 * services, so it keeps its own cache reference and store key. Reads return an empty array when no
 * company is selected and otherwise go through the cache with an RPC loader. ResetStateAsync drops
 * the cached array and notifies listeners, so the next read has to load it again.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Dto.Company;
using Gallerio.Zenrinia.DomainModel.Companies;
using Grpc.Core;
using Zenrinia.Spa.Rpc.Companies.EmployeeHistory;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Spa.State.Companies
{
    /// <summary>
    /// Service that manages state about the employees periods of the
    /// selected company (current one). This state is cached, and must be
    /// cleared if the company is changed.
    /// </summary>
    public class EmployeesPeriodsSharedStateService : SharedStateServiceBase
    {
        /// <summary>
        /// Held here because this base constructor receives only the logger and registry, not the
        /// cache.
        /// </summary>
        private readonly ICacheService _cache;
        /// <summary>
        /// Shared by the cache read and ResetStateAsync, so a reset clears exactly the entry that
        /// reads fill.
        /// </summary>
        private const string _storeKey = "employees-periods";
        private readonly IApplicationContextProvider _appContextProvider;
        private readonly IEmployeeHistoryRpc _employeeHistoryRpc;

        public EmployeesPeriodsSharedStateService(
           IApplicationContextProvider applicationContextProvider,
           ICacheService cache,
           IEmployeeHistoryRpc employeeHistoryRpc,
           ILogger<EmployeesPeriodsSharedStateService> logger,
           ISharedStateRegistryService sharedStateRegistryService) : base(logger, sharedStateRegistryService)
        {
            _cache = cache;
            _appContextProvider = applicationContextProvider;
            _employeeHistoryRpc = employeeHistoryRpc;
        }

        public async Task<EmployeePeriodDTO[]> GetEntitiesAsync()
        {
            return await GetOrLoadCachedEmployeePeriodsAsync();
        }

        private async Task<EmployeePeriodDTO[]> LoadEmployeePeriodsAsync()
        {
            // Uses the company selected at the moment the cache runs the loader.
            var employeePeriods = await _employeeHistoryRpc.GetEmployeePeriodsAsync(_appContextProvider.IdCompany);
            return employeePeriods.ToArray();
        }

        private Task<EmployeePeriodDTO[]> GetOrLoadCachedEmployeePeriodsAsync()
        {
            if (_appContextProvider.IdCompanyValue == null)
            {
                // Array.Empty returns a shared empty array, so nothing is allocated and the cache
                // is left untouched.
                return Task.FromResult(Array.Empty<EmployeePeriodDTO>());
            }

            // GetOrAddAsync gets the loader, the base expiry and a callback raising a general
            // state-change notification.
            var employeePeriods = _cache.GetOrAddAsync(_storeKey, LoadEmployeePeriodsAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });

            return employeePeriods;
        }

        /// <summary>
        /// Removes the cache version of the entities, so they must be
        /// reloaded from the server.
        /// </summary>
        public override async Task ResetStateAsync()
        {
            // The removal comes before the notification, so listeners that re-read trigger a fresh
            // load.
            _cache.RemoveData(_storeKey);
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        }
    }
}
