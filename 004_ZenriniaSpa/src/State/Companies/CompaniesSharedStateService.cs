/*
 * Caches the companies visible to the current user as a single list under the base class's store
 * key. The list is loaded once from the server, and further reads reuse it. Id lookups search that
 * list, or, when asked to reload or when there is a miss, fetch from the server and store the
 * result as an existing entity. Save and delete call the server first and then change the cache,
 * so the cache only reflects writes that succeeded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Rpc.Companies.Company;
using Zenrinia.Spa.Services.Cache;

// ReSharper disable once CheckNamespace
namespace Zenrinia.Spa.State.Companies;

public class CompaniesSharedStateService : EntitySharedStateServiceBase<Company2>
{
    private readonly ICompanyRpc _companyRpc;

    public CompaniesSharedStateService(
        ICacheService cache,
        ICompanyRpc companyRpc,
        ILogger<CompaniesSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService)
        : base("companies", cache, logger, sharedStateRegistryService)
    {
        _companyRpc = companyRpc;
    }

    public override async Task<IReadOnlyList<Company2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedCurrentUserCompaniesAsync()).AsReadOnly();
    }

    public override async Task<Company2> GetEntityAsync(long id, bool forceReload)
    {
        // The cache is filled before any lookup so that SetEntityAsync below has a list to update.
        var list = await GetOrLoadCachedCurrentUserCompaniesAsync();

        Company2 company = null;

        if (!forceReload)
        {
            // This is a linear search by Id. forceReload skips it and always asks the server.
            company = list.Where((Company2 o) => o.Id == id).FirstOrDefault();
        }

        if (company == null)
        {
            company = await _companyRpc.GetCompanyAsync(id);
            if (company != null)
            {
                // Only a non-null server result is cached. A missing company returns null and
                // leaves the cache as it was.
                await SetEntityAsync(company, isNew: false);
            }
        }

        return company;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _companyRpc.DeleteCompanyAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<Company2> SaveEntityAsync(Company2 entity)
    {
        // Whether the company is new is decided before the save, because the returned instance
        // replaces entity.
        var isNew = entity.IsNew();
        entity = await _companyRpc.SaveCompanyAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<Company2>> LoadCurrentUserCompaniesAsync()
    {
        return (await _companyRpc.GetCurrentUserCompaniesAsync()).ToList();
    }

    private Task<List<Company2>> GetOrLoadCachedCurrentUserCompaniesAsync()
    {
        return Cache.GetOrAddAsync(StoreKey, LoadCurrentUserCompaniesAsync, BaseCacheExpiry, async delegate
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
