/*
 * Caches the companies groups of the current user as one list under the base class's store key,
 * filled by a single RPC call. The list is not scoped by company or group. Lookups by Id search
 * that list and fall back to a server fetch, then write the entity back into the cache. Save and
 * delete reach the server before the cache is updated, so a failing RPC leaves the cache
 * untouched. Every read goes through GetOrLoadCachedCurrentUserCompaniesGroupsAsync, which shares
 * one cache entry for the expiry period the base class sets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Rpc.Companies.CompaniesGroup;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

// ReSharper disable once CheckNamespace
namespace Zenrinia.Spa.State.Companies;

public class CompaniesGroupsSharedStateService : EntitySharedStateServiceBase<CompaniesGroup2>
{
    private readonly IApplicationContextProvider _appContextProvider;

    private readonly ICompaniesGroupRpc _companiesGroupRpc;

    public CompaniesGroupsSharedStateService(
        IApplicationContextProvider appContextProvider,
        ICacheService cache,
        ICompaniesGroupRpc companiesGroupRpc,
        ILogger<CompaniesGroupsSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService)
        : base("companies-groups", cache, logger, sharedStateRegistryService)
    {
        _appContextProvider = appContextProvider;
        _companiesGroupRpc = companiesGroupRpc;
    }

    public override async Task<IReadOnlyList<CompaniesGroup2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedCurrentUserCompaniesGroupsAsync()).AsReadOnly();
    }

    public override async Task<CompaniesGroup2> GetEntityAsync(long id, bool forceReload)
    {
        // Loading the list first makes sure the cache entry exists before SetEntityAsync changes
        // it.
        var list = await GetOrLoadCachedCurrentUserCompaniesGroupsAsync();

        CompaniesGroup2 companiesGroup = null;

        if (!forceReload)
        {
            // The first group whose Id matches is used. If forceReload is true or nothing matches,
            // the group is fetched from the server below.
            companiesGroup = list.Where((CompaniesGroup2 o) => o.Id == id).FirstOrDefault();
        }

        if (companiesGroup == null)
        {
            companiesGroup = await _companiesGroupRpc.GetCompaniesGroupAsync(id);
            if (companiesGroup != null)
            {
                // A fetched group is stored as an existing entity, so a later lookup without
                // forceReload finds it in the cached list.
                await SetEntityAsync(companiesGroup, isNew: false);
            }
        }

        return companiesGroup;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _companiesGroupRpc.DeleteCompaniesGroupAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<CompaniesGroup2> SaveEntityAsync(CompaniesGroup2 entity)
    {
        // The flag is captured before the save because the save returns a new instance that
        // replaces entity.
        var isNew = entity.IsNew();
        entity = await _companiesGroupRpc.SaveCompaniesGroupAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<CompaniesGroup2>> LoadCurrentUserCompaniesGroupsAsync()
    {
        // The loader takes no id from the application context; the server decides which groups
        // belong to the current user.
        return (await _companiesGroupRpc.GetCurrentUserCompaniesGroupsAsync()).ToList();
    }

    private Task<List<CompaniesGroup2>> GetOrLoadCachedCurrentUserCompaniesGroupsAsync()
    {
        return Cache.GetOrAddAsync(StoreKey, LoadCurrentUserCompaniesGroupsAsync, BaseCacheExpiry, async delegate
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
