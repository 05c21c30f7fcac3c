/*
 * Keeps the company group's employee tasks in a shared cache and routes every read, save and
 * delete through the employee-task RPC. Reads go through GetOrLoadCachedEmployeeTasksAsync, which
 * loads the whole list once under StoreKey and reuses it until BaseCacheExpiry. Single-item reads
 * fall back to the server when the item is missing or a reload is forced. Writes call the server
 * first and only then update the cache through the base class.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Rpc.Companies.EmployeeTask;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using EmployeeTask = Gallerio.Zenrinia.DomainModel.Companies.EmployeeTask2;

namespace Zenrinia.Spa.State.Companies;

public class EmployeeTasksSharedStateService : EntitySharedStateServiceBase<EmployeeTask> {

    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IEmployeeTaskRpc _employeeTaskRpc;

    public EmployeeTasksSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IEmployeeTaskRpc employeeTaskRpc, ILogger<EmployeeTasksSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("employee-tasks", cache, logger, sharedStateRegistryService) {
        _applicationContextProvider = applicationContextProvider;
        _employeeTaskRpc = employeeTaskRpc;
    }

    public override async Task<IReadOnlyList<EmployeeTask>> GetEntitiesAsync() {
        return (await GetOrLoadCachedEmployeeTasksAsync()).AsReadOnly();
    }

    public override async Task<EmployeeTask?> GetEntityAsync(long id, bool forceReload) {
        var employeeTasks = await GetOrLoadCachedEmployeeTasksAsync();
        EmployeeTask? employeeTask = null;

        // With forceReload the cache lookup is skipped, so the RPC is always called, although the
        // full list is still loaded above.
        if (!forceReload)
            employeeTask = employeeTasks.Where(o => o.Id == id).FirstOrDefault();

        if (employeeTask == null) {
            employeeTask = await _employeeTaskRpc.GetEmployeeTaskAsync(id);
            if (employeeTask != null)
                await SetEntityAsync(employeeTask, false);
        }

        return employeeTask;
    }

    public override async Task DeleteEntityAsync(long id) {
        await _employeeTaskRpc.DeleteEmployeeTaskAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<EmployeeTask> SaveEntityAsync(EmployeeTask entity) {
        // The RPC returns a replacement entity, so whether it was new is read beforehand from the
        // caller's instance.
        var isNew = entity.IsNew();
        entity = await _employeeTaskRpc.SaveEmployeeTaskAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<EmployeeTask>> LoadEmployeeTasksAsync() {
        // When not authenticated, the loader gives the cache an empty list instead of calling the
        // server.
        if (!_applicationContextProvider.IsAuthenticated)
            return new List<EmployeeTask>();

        return (await _employeeTaskRpc.GetEmployeeTasksAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<EmployeeTask>> GetOrLoadCachedEmployeeTasksAsync() {
        // Without a company group this returns a fresh empty list and does not touch the cache.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
            return Task.FromResult(new List<EmployeeTask>());

        // Passes the key, the loader, the expiry, and a callback that raises the state-changed
        // notification.
        return Cache.GetOrAddAsync(StoreKey, LoadEmployeeTasksAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync());
    }
}
