/*
 * Caches the work risks of the current companies group and keeps them in step with the server
 * through the work risk RPC. The list is taken from the shared cache under StoreKey, or loaded
 * when it is absent. Lookups fetch a missing or force-reloaded entity from the server and store
 * it. Saves store the returned entity with the new flag taken beforehand, and deletes remove the
 * server record before the cached one.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Rpc.HR.WorkRisks;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.HR;

public class WorkRisksSharedStateService : EntitySharedStateServiceBase<WorkRisk2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IWorkRiskRpc _workRiskRpc;

    public WorkRisksSharedStateService(IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IWorkRiskRpc workRiskRpc,
        ILogger<WorkRisksSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService) : base("work-risks",
        cache,
        logger,
        sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _workRiskRpc = workRiskRpc;
    }

    public override async Task<IReadOnlyList<WorkRisk2>> GetEntitiesAsync()
        => (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();

    public override async Task<WorkRisk2?> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();

        WorkRisk2? workRisk = null;
        if (!forceReload)
            workRisk = entities.Where(o => o.Id == id).FirstOrDefault();
        if (workRisk is null)
        {
            workRisk = await _workRiskRpc.GetWorkRiskAsync(id);
            if (workRisk is not null)
                await SetEntityAsync(workRisk, false);
        }
        return workRisk;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _workRiskRpc.DeleteWorkRiskAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<WorkRisk2> SaveEntityAsync(WorkRisk2 entity)
    {
        // The flag is taken before the save because the returned entity replaces the argument.
        var isNew = entity.IsNew();
        entity = await _workRiskRpc.SaveWorkRiskAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<WorkRisk2>> LoadWorkRisksAsync()
    {
        // When the context is not authenticated, an empty list is returned without a server call,
        // and that empty list is what the cache receives.
        if (_applicationContextProvider.IsAuthenticated)
        {
            // The list is filtered by the companies group ID from the application context, not by
            // the company ID.
            var workRisks = await _workRiskRpc.GetWorkRisksAsync(_applicationContextProvider.IdCompaniesGroup);
            return workRisks.ToList();
        }
        return [];
    }

    private Task<List<WorkRisk2>> GetOrLoadCachedEntitiesAsync()
        => Cache.GetOrAddAsync(StoreKey,
            LoadWorkRisksAsync,
            BaseCacheExpiry,
            () =>
            {
                return NotifyStateChangedAsync(new());
            });
}
