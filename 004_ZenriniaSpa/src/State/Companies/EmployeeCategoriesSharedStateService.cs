/*
 * Keeps the current company's employee categories in a shared cache and serves them as plain
 * lists, label items and a three-level name breakdown. Every read goes through
 * GetOrLoadCachedEmployeeCategoriesAsync. It returns an empty list when no company is selected,
 * and otherwise asks the cache for the stored list, handing it an RPC loader for the company.
 * Single lookups, saves and deletes talk to the server first, then update shared state through the
 * base class helpers SetEntityAsync and RemoveEntityAsync.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Grpc.Core;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Rpc.Companies.EmployeeCategory;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Zenrinia.Spa.Util.DomainModel.Companies;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.State.Companies.Data;

namespace Zenrinia.Spa.State.Companies
{
    public class EmployeeCategoriesSharedStateService : EntitySharedStateServiceBase<EmployeeCategory2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IEmployeeCategoryRpc _employeeCategoryRpc;

        public EmployeeCategoriesSharedStateService(
           IApplicationContextProvider applicationContextProvider,
           ICacheService cache,
           IEmployeeCategoryRpc employeeCategoryRpc,
           ILogger<EmployeeCategoriesSharedStateService> logger,
           ISharedStateRegistryService sharedStateRegistryService) : base("employee-categories", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _employeeCategoryRpc = employeeCategoryRpc;
        }

        #region Initialization

        /// <summary>
        /// Callers get a read-only wrapper over the list from the cache, so they cannot add or
        /// remove items through this reference.
        /// </summary>
        public override async Task<IReadOnlyList<EmployeeCategory2>> GetEntitiesAsync()
        {
            var employeeCategories = await GetOrLoadCachedEmployeeCategoriesAsync();

            return employeeCategories.AsReadOnly();
        }

        #endregion

        #region Public methods

        public async Task<IEnumerable<LongValueLabel>> GetEmployeeCategoriesSpacedItemsAsync()
        {
            var employeeCategories = await GetEntitiesAsync();

            return EmployeeCategoryUtil.CreateEmployeeCategoriesSpacedItems(employeeCategories);
        }

        public async Task<IEnumerable<LongValueLabel>> GetEmployeeCategoriesItemsFullNameAsync()
        {
            var employeeCategories = await GetEntitiesAsync();

            return EmployeeCategoryUtil.CreateEmployeeCategoriesItemsFullName(employeeCategories);
        }

        /// <summary>
        /// Maps each category id to the names of itself, its parent and its grandparent. With A (id
        /// 1, parent 0), B (id 2, parent 1) and C (id 3, parent 2), C gives C/B/A, B gives B/A/A
        /// and A gives A/A/A, because a missing parent makes that level repeat the one below. Only
        /// two parent steps are taken, so a fourth level D under C yields D/C/B.
        /// </summary>
        public async Task<Dictionary<long, EmployeeCategory3Levels>> GetEmployeeCategoriesItems3LevelsAsync()
        {
            Dictionary<long, EmployeeCategory3Levels> items = new Dictionary<long, EmployeeCategory3Levels>();
            var employeeCategories = await GetEntitiesAsync();
            // ToDictionary throws if two categories share an Id.
            var employeeCategoriesById = employeeCategories.ToDictionary(o => o.Id);

            foreach (var employeeCategoryId in employeeCategoriesById.Keys)
            {
                EmployeeCategory2 level3 = employeeCategoriesById[employeeCategoryId];
                EmployeeCategory2 level2;
                if (!employeeCategoriesById.TryGetValue(level3.IdParent, out level2))
                {
                    level2 = level3;
                }
                EmployeeCategory2 level1;
                if (!employeeCategoriesById.TryGetValue(level2.IdParent, out level1))
                {
                    level1 = level2;
                }

                items.Add(employeeCategoryId, new EmployeeCategory3Levels()
                {
                    Level3 = level3.Name,
                    Level2 = level2.Name,
                    Level1 = level1.Name
                });
            }

            return items;
        }

        /// <summary>
        /// With forceReload the cached list is still obtained but not searched, so the server copy
        /// is fetched. A non-null result is handed to SetEntityAsync as an existing entity, while
        /// null is returned without changing state.
        /// </summary>
        public override async Task<EmployeeCategory2?> GetEntityAsync(long id, bool forceReload)
        {
            var employeeCategories = await GetOrLoadCachedEmployeeCategoriesAsync();
            var employeeCategory = forceReload ? null : employeeCategories.Where(o => o.Id == id).FirstOrDefault();
            
            if (employeeCategory == null) // Not found on cache, try to obtain from the server
            {
                employeeCategory = await _employeeCategoryRpc.GetEmployeeCategoryAsync(id);

                if (employeeCategory != null)
                {
                    await SetEntityAsync(employeeCategory, false);
                }
            }

            return employeeCategory;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // The server delete comes first; if this RPC throws, RemoveEntityAsync is not reached
            // and the local copy stays.
            await _employeeCategoryRpc.DeleteEmployeeCategoryAsync(id);
            await RemoveEntityAsync(id);
        }

        public override async Task<EmployeeCategory2> SaveEntityAsync(EmployeeCategory2 entity)
        {
            // Read before the RPC, because the entity returned by the server replaces the local
            // reference and may no longer report itself as new.
            var isNew = entity.IsNew();

            entity = await _employeeCategoryRpc.SaveEmployeeCategoryAsync(entity);
            await SetEntityAsync(entity, isNew);

            return entity;
        }

        #endregion

        #region Private methods

        private async Task<List<EmployeeCategory2>> LoadEmployeeCategoriesAsync()
        {
            var employeeCategories = await _employeeCategoryRpc.GetEmployeeCategoriesAsync(_applicationContextProvider.IdCompany);
            return employeeCategories.ToList();
        }

        private Task<List<EmployeeCategory2>> GetOrLoadCachedEmployeeCategoriesAsync()
        {
            // Without a selected company there is nothing to load, so an empty list is returned
            // and the cache is not touched.
            if (_applicationContextProvider.IdCompanyValue == null)
            {
                return Task.FromResult(new List<EmployeeCategory2>());
            }

            // GetOrAddAsync receives the loader, the expiry from the base class and a callback
            // that raises a general state-change notification; when each of them is invoked is up
            // to the cache service.
            var employeeCategories = Cache.GetOrAddAsync(StoreKey, LoadEmployeeCategoriesAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });

            return employeeCategories;
        }

        #endregion
    }
}
