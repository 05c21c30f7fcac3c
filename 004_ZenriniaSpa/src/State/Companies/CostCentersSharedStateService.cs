/*
 * Caches the cost centers of the current companies group under the base class's store key. With no
 * group in the application context, reads return an empty list and skip both the cache and the
 * server. Otherwise the list is loaded once through the RPC client and reused until the base
 * expiry. Single lookups use the cached list unless a reload is forced or the Id is missing, and
 * then fetch from the server and write the result back. Saves and deletes call the server before
 * they update the cache.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Rpc.Companies.CostCenter;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

// ReSharper disable once CheckNamespace
namespace Zenrinia.Spa.State.Companies;

public class CostCentersSharedStateService : EntitySharedStateServiceBase<CostCenter2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;

    private readonly ICostCenterRpc _costCenterRpc;

    public CostCentersSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        ICostCenterRpc costCenterRpc,
        ILogger<CostCentersSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService)
        : base("cost-centers", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _costCenterRpc = costCenterRpc;
    }

    public override async Task<IReadOnlyList<CostCenter2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedCostCentersAsync()).AsReadOnly();
    }

    public override async Task<CostCenter2> GetEntityAsync(long id, bool forceReload)
    {
        // The list is fetched first so the cache entry exists before any write-back below.
        var list = await GetOrLoadCachedCostCentersAsync();

        CostCenter2 costCenter = null;

        if (!forceReload)
        {
            // This is a linear search by Id over the cached list, and it is skipped when
            // forceReload is true.
            costCenter = list.Where((CostCenter2 o) => o.Id == id).FirstOrDefault();
        }

        if (costCenter == null)
        {
            costCenter = await _costCenterRpc.GetCostCenterAsync(id);
            if (costCenter != null)
            {
                // Only a non-null server result is written back, and it is marked as existing.
                await SetEntityAsync(costCenter, isNew: false);
            }
        }

        return costCenter;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // If this RPC throws, RemoveEntityAsync is not reached and the cost center stays cached.
        await _costCenterRpc.DeleteCostCenterAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<CostCenter2> SaveEntityAsync(CostCenter2 entity)
    {
        // The flag is read before the save replaces entity with the server's returned instance.
        var isNew = entity.IsNew();
        entity = await _costCenterRpc.SaveCostCenterAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<CostCenter2>> LoadCostCentersAsync()
    {
        // The group Id is read without a null check; the guard in GetOrLoadCachedCostCentersAsync
        // runs first.
        return (await _costCenterRpc.GetCostCentersAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<CostCenter2>> GetOrLoadCachedCostCentersAsync()
    {
        // A missing group yields a fresh empty list on each call and bypasses the cache entirely.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
        {
            return Task.FromResult(new List<CostCenter2>());
        }

        return Cache.GetOrAddAsync(StoreKey, LoadCostCentersAsync, BaseCacheExpiry, async delegate
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
