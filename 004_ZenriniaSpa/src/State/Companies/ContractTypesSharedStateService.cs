/*
 * Caches the contract types of the current companies group as one list under the base class's
 * store key. When the context has no companies group, reads get a fresh empty list and the cache
 * is never touched, so nothing stale is stored for the missing group. Otherwise the list is loaded
 * through the RPC client on a miss and reused until it expires. Id lookups, saves and deletes
 * follow the shared pattern: server first, then SetEntityAsync or RemoveEntityAsync on the cached
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Rpc.Companies.ContractType;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

// ReSharper disable once CheckNamespace
namespace Zenrinia.Spa.State.Companies;

public class ContractTypesSharedStateService : EntitySharedStateServiceBase<ContractType2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;

    private readonly IContractTypeRpc _contractTypeRpc;

    public ContractTypesSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IContractTypeRpc contractTypeRpc,
        ILogger<ContractTypesSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService)
        : base("contract-types", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _contractTypeRpc = contractTypeRpc;
    }

    public override async Task<IReadOnlyList<ContractType2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedContractTypesAsync()).AsReadOnly();
    }

    public override async Task<ContractType2> GetEntityAsync(long id, bool forceReload)
    {
        // With no companies group this is an empty list, so every lookup falls through to the
        // server fetch by Id.
        var list = await GetOrLoadCachedContractTypesAsync();

        ContractType2 contractType = null;

        if (!forceReload)
        {
            // The first matching Id wins. If forceReload is true, this search is skipped.
            contractType = list.Where((ContractType2 o) => o.Id == id).FirstOrDefault();
        }

        if (contractType == null)
        {
            contractType = await _contractTypeRpc.GetContractTypeAsync(id);
            if (contractType != null)
            {
                // The fetched entity is stored as existing. With no group set, this writes into a
                // cache entry that the read path never uses.
                await SetEntityAsync(contractType, isNew: false);
            }
        }

        return contractType;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _contractTypeRpc.DeleteContractTypeAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<ContractType2> SaveEntityAsync(ContractType2 entity)
    {
        // IsNew is evaluated on the caller's instance before the server returns its saved copy.
        var isNew = entity.IsNew();
        entity = await _contractTypeRpc.SaveContractTypeAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<ContractType2>> LoadContractTypesAsync()
    {
        // Reading IdCompaniesGroup here relies on GetOrLoadCachedContractTypesAsync having checked
        // IdCompaniesGroupValue first.
        return (await _contractTypeRpc.GetContractTypesAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<ContractType2>> GetOrLoadCachedContractTypesAsync()
    {
        // Without a group, a new empty list is returned on each call and nothing is cached, so the
        // loader never runs.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
        {
            return Task.FromResult(new List<ContractType2>());
        }

        return Cache.GetOrAddAsync(StoreKey, LoadContractTypesAsync, BaseCacheExpiry, async delegate
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
