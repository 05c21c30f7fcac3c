/*
 * Holds the employee competences of the current companies group in the shared cache and lets
 * callers read, fetch, save and delete them. Reads go through
 * GetOrLoadCachedEmployeeCompetencesAsync, which always consults the cache with
 * LoadEmployeeCompetencesAsync as the loader. That loader returns an empty list when no group is
 * set. Save and delete call the server before updating shared state through the base class.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Grpc.Core;
using Zenrinia.Spa.Rpc.Companies.EmployeeCompetence;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Microsoft.Extensions.Logging;

namespace Zenrinia.Spa.State.Companies
{
    public class EmployeeCompetencesSharedStateService : EntitySharedStateServiceBase<EmployeeCompetence2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IEmployeeCompetenceRpc _employeeCompetenceRpc;

        public EmployeeCompetencesSharedStateService(
           IApplicationContextProvider applicationContextProvider,
           ICacheService cache,
           IEmployeeCompetenceRpc employeeCompetenceRpc,
           ILogger<EmployeeCompetencesSharedStateService> logger,
           ISharedStateRegistryService sharedStateRegistryService) : base("employee-competences", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _employeeCompetenceRpc = employeeCompetenceRpc;
        }

        #region Initialization

        /// <summary>
        /// Returns a read-only wrapper over the list the cache supplies.
        /// </summary>
        public override async Task<IReadOnlyList<EmployeeCompetence2>> GetEntitiesAsync()
        {
            var employeeCompetences = await GetOrLoadCachedEmployeeCompetencesAsync();

            return employeeCompetences.AsReadOnly();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// forceReload skips the cached list and goes to the server; a server result is stored
        /// through SetEntityAsync as an existing entity, while null is simply returned.
        /// </summary>
        public override async Task<EmployeeCompetence2?> GetEntityAsync(long id, bool forceReload)
        {
            var employeeCompetences = await GetOrLoadCachedEmployeeCompetencesAsync();
            var employeeCompetence = forceReload ? null : employeeCompetences.Where(o => o.Id == id).FirstOrDefault();

            if (employeeCompetence == null) // Not found on cache, try to obtain from the server
            {
                employeeCompetence = await _employeeCompetenceRpc.GetEmployeeCompetenceAsync(id);

                if (employeeCompetence != null)
                {
                    await SetEntityAsync(employeeCompetence, false);
                }
            }

            return employeeCompetence;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // If the server delete throws, the local removal is skipped.
            await _employeeCompetenceRpc.DeleteEmployeeCompetenceAsync(id);
            await RemoveEntityAsync(id);
        }

        public override async Task<EmployeeCompetence2> SaveEntityAsync(EmployeeCompetence2 entity)
        {
            // Captured before saving because the entity returned by the server replaces the
            // argument.
            var isNew = entity.IsNew();

            entity = await _employeeCompetenceRpc.SaveEmployeeCompetenceAsync(entity);
            await SetEntityAsync(entity, isNew);

            return entity;
        }

        #endregion

        #region Private methods

        private async Task<List<EmployeeCompetence2>> LoadEmployeeCompetencesAsync()
        {
            // The group check sits inside the loader rather than before the cache call, so this
            // empty list is what the loader hands back to GetOrAddAsync.
            if (_applicationContextProvider.IdCompaniesGroupValue == null)
            {
                return new List<EmployeeCompetence2>();
            }

            var employeeCompetences = await _employeeCompetenceRpc.GetEmployeeCompetencesAsync(_applicationContextProvider.IdCompaniesGroup);
            return employeeCompetences.ToList();
        }

        private Task<List<EmployeeCompetence2>> GetOrLoadCachedEmployeeCompetencesAsync()
        {
            // No guard precedes the cache call here, since the loader itself handles a missing
            // group; the callback raises a general state-change notification.
            var employeeCompetences = Cache.GetOrAddAsync(StoreKey, LoadEmployeeCompetencesAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });

            return employeeCompetences;
        }

        #endregion
    }
}
