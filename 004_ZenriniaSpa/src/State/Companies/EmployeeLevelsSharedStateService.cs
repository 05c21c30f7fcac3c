/*
 * Holds the employee levels of the current companies group in the shared cache for read, fetch,
 * save and delete. GetOrLoadCachedEmployeeLevelsAsync returns an empty list without touching the
 * cache when no group is set. Otherwise it hands LoadEmployeeLevelsAsync to the cache, and that
 * loader also returns an empty list when the context is not authenticated. Writes call the server
 * first and then update shared state through the base class helpers.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Grpc.Core;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Rpc.Companies.EmployeeLevel;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Zenrinia.Spa.Util.DomainModel.Companies;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.State.Companies.Data;

namespace Zenrinia.Spa.State.Companies
{
    public class EmployeeLevelsSharedStateService : EntitySharedStateServiceBase<EmployeeLevel2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IEmployeeLevelRpc _employeeLevelRpc;

        public EmployeeLevelsSharedStateService(
           IApplicationContextProvider applicationContextProvider,
           ICacheService cache,
           IEmployeeLevelRpc employeeLevelRpc,
           ILogger<EmployeeLevelsSharedStateService> logger,
           ISharedStateRegistryService sharedStateRegistryService) : base("employee-levels", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _employeeLevelRpc = employeeLevelRpc;
        }

        #region Initialization

        /// <summary>
        /// Returns a read-only wrapper over the cached list, or over a new empty list when no group
        /// is selected.
        /// </summary>
        public override async Task<IReadOnlyList<EmployeeLevel2>> GetEntitiesAsync()
        {
            var employeeLevels = await GetOrLoadCachedEmployeeLevelsAsync();

            return employeeLevels.AsReadOnly();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// With forceReload the cached list is still obtained but not searched, so the server copy
        /// is fetched. A non-null result goes to SetEntityAsync as an existing entity.
        /// </summary>
        public override async Task<EmployeeLevel2?> GetEntityAsync(long id, bool forceReload)
        {
            var employeeLevels = await GetOrLoadCachedEmployeeLevelsAsync();
            var employeeLevel = forceReload ? null : employeeLevels.Where(o => o.Id == id).FirstOrDefault();

            if (employeeLevel == null) // Not found on cache, try to obtain from the server
            {
                employeeLevel = await _employeeLevelRpc.GetEmployeeLevelAsync(id);

                if (employeeLevel != null)
                {
                    await SetEntityAsync(employeeLevel, false);
                }
            }

            return employeeLevel;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // The local removal runs only after the server delete returns without throwing.
            await _employeeLevelRpc.DeleteEmployeeLevelAsync(id);
            await RemoveEntityAsync(id);
        }

        public override async Task<EmployeeLevel2> SaveEntityAsync(EmployeeLevel2 entity)
        {
            // Must be read before the RPC, because the entity returned by the server replaces the
            // argument.
            var isNew = entity.IsNew();

            entity = await _employeeLevelRpc.SaveEmployeeLevelAsync(entity);
            await SetEntityAsync(entity, isNew);

            return entity;
        }

        #endregion

        #region Private methods

        private async Task<List<EmployeeLevel2>> LoadEmployeeLevelsAsync()
        {
            // Checked inside the loader, after the group check in
            // GetOrLoadCachedEmployeeLevelsAsync has passed; an unauthenticated context gets an
            // empty list and no RPC is made.
            if (!_applicationContextProvider.IsAuthenticated)
            {
                return new List<EmployeeLevel2>();
            }

            var employeeLevels = await _employeeLevelRpc.GetEmployeeLevelsAsync(_applicationContextProvider.IdCompaniesGroup);
            return employeeLevels.ToList();
        }

        private Task<List<EmployeeLevel2>> GetOrLoadCachedEmployeeLevelsAsync()
        {
            // No companies group means nothing to load, so the cache is bypassed entirely.
            if (_applicationContextProvider.IdCompaniesGroupValue == null)
            {
                return Task.FromResult(new List<EmployeeLevel2>());
            }

            // The callback passed to GetOrAddAsync raises a general state-change notification; the
            // cache service decides when it runs.
            var employeeLevels = Cache.GetOrAddAsync(StoreKey, LoadEmployeeLevelsAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });

            return employeeLevels;
        }

        #endregion
    }
}
