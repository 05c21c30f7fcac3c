/*
 * Holds the current company's employees in the shared cache and supports read, fetch by id, batch
 * loading by ids, saving with an audit comment, and delete. Reads go through
 * GetOrLoadCachedEmployeesAsync, which returns an empty list when no company is selected and
 * otherwise hands an RPC loader to the cache. Writes call the server first and then update shared
 * state through SetEntityAsync or RemoveEntityAsync from the base class.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Grpc.Core;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Microsoft.Extensions.Logging;

namespace Zenrinia.Spa.State.Companies
{
    public class EmployeesSharedStateService : EntitySharedStateServiceBase<Employee2>
    {
        private readonly IEmployeeRpc _employeeRpc;
        private readonly IApplicationContextProvider _appContextProvider;

        public EmployeesSharedStateService(
            ICacheService cache,
            IEmployeeRpc employeeRpc,
            ILogger<EmployeesSharedStateService> logger,
            ISharedStateRegistryService sharedStateRegistryService,
            IApplicationContextProvider appContextProvider) : base("employees", cache, logger, sharedStateRegistryService)
        {
            _employeeRpc = employeeRpc;
            _appContextProvider = appContextProvider;
        }

        #region Initialization

        /// <summary>
        /// Returns a read-only wrapper over the cached list.
        /// </summary>
        public override async Task<IReadOnlyList<Employee2>> GetEntitiesAsync()
        {
            var employees = await GetOrLoadCachedEmployeesAsync();

            return employees.AsReadOnly();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// forceReload bypasses the cached search and asks the server. A non-null result goes to
        /// SetEntityAsync as an existing entity, and null is returned without changing state.
        /// </summary>
        public override async Task<Employee2?> GetEntityAsync(long id, bool forceReload)
        {
            var employees = await GetOrLoadCachedEmployeesAsync();
            var employee = forceReload ? null : employees.Where(o => o.Id == id).FirstOrDefault();

            if (employee == null) // Not found on cache, try to obtain from the server
            {
                employee = await _employeeRpc.GetEmployeeAsync(id);

                if (employee != null)
                {
                    await SetEntityAsync(employee, false);
                }
            }

            return employee;
        }

        /// <summary>
        /// Overrides the base class hook for loading specific entities by id; the request is scoped
        /// to the currently selected company.
        /// </summary>
        protected override async Task<IEnumerable<Employee2>> LoadUpdatedEntitiesByIdAsync(IEnumerable<long> idEntities)
        {
            return await _employeeRpc.GetEmployeesByIdsAsync(_appContextProvider.IdCompany, idEntities);
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // If the server delete throws, the employee stays in shared state.
            await _employeeRpc.DeleteEmployeeAsync(id);
            await RemoveEntityAsync(id);
        }

        /// <summary>
        /// The single-argument override saves with an empty audit comment.
        /// </summary>
        public override Task<Employee2> SaveEntityAsync(Employee2 entity) => SaveEntityAsync(entity, string.Empty);

        /// <summary>
        /// Saves an entity in the backend.
        /// </summary>
        /// <param name="entity">An employee</param>
        /// <param name="auditTrailComment">An optional comment about thw hole operation</param>
        /// <returns>The saved entity with its ID set (if new)</returns>
        public async Task<Employee2> SaveEntityAsync(Employee2 entity, string? auditTrailComment)
        {
            // A null comment becomes empty before it is sent to the server.
            auditTrailComment ??= string.Empty;

            // Read before the RPC, because the returned entity replaces the argument.
            var isNew = entity.IsNew();

            entity = await _employeeRpc.SaveEmployeeAsync(entity, auditTrailComment);
            await SetEntityAsync(entity, isNew);

            return entity;
        }

        #endregion

        #region Private methods

        private async Task<List<Employee2>> LoadEmployeesAsync()
        {
            // Uses the company selected at the moment the cache runs the loader.
            var employees = await _employeeRpc.GetEmployeesAsync(_appContextProvider.IdCompany);
            return employees.ToList();
        }

        private Task<List<Employee2>> GetOrLoadCachedEmployeesAsync()
        {
            // With no company selected the result is an empty list and the cache is not touched.
            if (_appContextProvider.IdCompanyValue == null)
            {
                return Task.FromResult(new List<Employee2>());
            }

            // The callback raises a general state-change notification; its timing is decided by
            // GetOrAddAsync.
            var employees = Cache.GetOrAddAsync(StoreKey, LoadEmployeesAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });

            return employees;
        }

        #endregion
    }
}
