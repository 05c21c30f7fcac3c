/*
 * Keeps the current company's access configuration as a cached list of at most one item, loaded by
 * RPC with the company id on the first read. Unlike the profile and week-model stores, loading has
 * no guard on the company id value. Saving sends the configuration by RPC, empties the cached list
 * and stores the returned item, so later reads see only the saved configuration.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Zenrinia.Spa.Rpc.Accesses.Access;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Accesses;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
public class CompanyAccessesConfigurationSharedStateService(IApplicationContextProvider applicationContextProvider,
    ICacheService cache, IAccessRpc accessRpc, ILogger<CompanyAccessesConfigurationSharedStateService> logger,
    ISharedStateRegistryService sharedStateRegistryService)
    : EntitySharedStateServiceBase<CompanyAccessesConfiguration>("company-accesses-configuration", cache, logger, sharedStateRegistryService)
{
    #region Fields

    private readonly IApplicationContextProvider _applicationContextProvider = applicationContextProvider;
    private readonly IAccessRpc _accessRpc = accessRpc;

    #endregion

    #region Methods

    public override async Task<IReadOnlyList<CompanyAccessesConfiguration>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    public override async Task<CompanyAccessesConfiguration?> GetEntityAsync(long id, bool forceReload)
    {
        var cachedEntities = await GetOrLoadCachedEntitiesAsync();

        CompanyAccessesConfiguration? company = null;

        // The lookup matches the cached item's Id. On a miss, or with forceReload, the same RPC
        // that the loader uses is called with the given id, and a non-null result is stored.
        if (forceReload is false)
            company = cachedEntities.Where(o => o.Id == id).FirstOrDefault();

        if (company is null)
        {
            company = await _accessRpc.GetCompanyAccessesConfigurationAsync(id);

            if (company is not null)
                await SetEntityAsync(company);
        }

        return company;
    }

    public override System.Threading.Tasks.Task DeleteEntityAsync(long id)
    {
        throw new NotImplementedException();
    }

    public override async Task<CompanyAccessesConfiguration?> SaveEntityAsync(CompanyAccessesConfiguration entity)
    {
        // isNew is read before the RPC returns the saved configuration, which then replaces the
        // argument.
        var isNew = entity.IsNew();
        entity = await _accessRpc.SaveCompanyAccessesConfigurationAsync(entity);
        // The saved configuration replaces the one item loaded (none the first time), so the store keeps exactly one.
        GetDataEntitiesList()?.Clear();
        await SetEntityAsync(entity, isNew);

        return entity;
    }
    #endregion

    #region Cache management

    private async Task<List<CompanyAccessesConfiguration>> LoadCompanyAccessesConfigurationAsync()
    {
        var company = await _accessRpc.GetCompanyAccessesConfigurationAsync(_applicationContextProvider.IdCompany);
        // The store holds one item, or none when this call returns null.
        return company is null ? new List<CompanyAccessesConfiguration>() : new() { company };
    }

    private Task<List<CompanyAccessesConfiguration>> GetOrLoadCachedEntitiesAsync()
    {
        // There is no company check here, so loading goes ahead whatever IdCompanyValue holds. The
        // callback raises a state-changed notification through the base class.
        return Cache.GetOrAddAsync(
                   StoreKey,
                   LoadCompanyAccessesConfigurationAsync,
                   BaseCacheExpiry,
                   async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }

    #endregion
}
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
