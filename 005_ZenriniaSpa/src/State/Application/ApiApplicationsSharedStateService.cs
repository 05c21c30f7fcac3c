/*
 * Keeps a cached list of API applications for the current company and keeps it in step with the
 * server through the API application RPC. Reads go through GetOrLoadCachedEntitiesAsync, which
 * asks the shared cache for the list under StoreKey and loads it from the server when the cache
 * has none. Single lookups, saves and deletes call the RPC first and then update the cached list
 * through the base class helpers.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Application.ApiApplications;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Application;

public class ApiApplicationsSharedStateService : EntitySharedStateServiceBase<ApiApplication2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IApiApplicationRpc _payExportConfigurationRpc;

    public ApiApplicationsSharedStateService(IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IApiApplicationRpc payExportConfigurationRpc,
        ILogger<ApiApplicationsSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService) : base("api-applications",
        cache,
        logger,
        sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _payExportConfigurationRpc = payExportConfigurationRpc;
    }

    public override async Task<IReadOnlyList<ApiApplication2>> GetEntitiesAsync()
        => (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();

    /// <summary>
    /// The whole cached list is loaded first, so even a forced reload fills the cache. With
    /// forceReload false and id 7 in the list, the cached entity is returned with no call. If id 7
    /// is missing or forceReload is true, the entity is fetched from the server and stored, and a
    /// null from the server is returned as is.
    /// </summary>
    public override async Task<ApiApplication2?> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();

        ApiApplication2? entity = null;
        if (!forceReload)
            entity = entities.Where(o => o.Id == id).FirstOrDefault();
        if (entity is null)
        {
            entity = await _payExportConfigurationRpc.GetApiApplicationAsync(id);
            if (entity is not null)
                await SetEntityAsync(entity, false);
        }
        return entity;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _payExportConfigurationRpc.DeleteApiApplicationAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<ApiApplication2> SaveEntityAsync(ApiApplication2 entity)
    {
        // The flag is read before the save because the entity returned by the server replaces the
        // argument.
        var isNew = entity.IsNew();
        entity = await _payExportConfigurationRpc.SaveApiApplicationAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<ApiApplication2>> LoadEntitiesAsync()
    {
        var workRisks = await _payExportConfigurationRpc.GetApiApplicationsAsync(_applicationContextProvider.IdCompany);
        return workRisks.ToList();
    }

    private Task<List<ApiApplication2>> GetOrLoadCachedEntitiesAsync()
        => Cache.GetOrAddAsync(StoreKey,
            LoadEntitiesAsync,
            BaseCacheExpiry,
            () =>
            {
                return NotifyStateChangedAsync(new());
            });
}
