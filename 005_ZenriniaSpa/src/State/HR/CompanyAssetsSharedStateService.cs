/*
 * Keeps the current company's assets in a cached list and forwards reads, saves and deletes to the
 * company-asset RPC. The list comes from GetOrLoadCachedEntitiesAsync, whose loader asks the RPC
 * for all assets of the context's company, or yields an empty list when no user is authenticated.
 * Single lookups search that list first and fall back to the RPC, storing what it returns. Saves
 * and deletes call the RPC before touching the shared state, so if the RPC call throws, the state
 * is left as it was.
 */
using Zenrinia.Spa.Rpc.HR.CompanyAssets;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.State.HR;


/// <summary>
/// Entity's shared state service
/// </summary>
public class CompanyAssetsSharedStateService : EntitySharedStateServiceBase<CompanyAsset2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly ICompanyAssetRpc _companyAssetRpc;

    public CompanyAssetsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, ICompanyAssetRpc companyAssetRpc, ILogger<CompanyAssetsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("company-assets", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _companyAssetRpc = companyAssetRpc;
    }

    public override async Task<IReadOnlyList<CompanyAsset2>> GetEntitiesAsync()
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        return entities.AsReadOnly();
    }
    /// <summary>
    /// Even with forceReload set, the cached list is still loaded; forceReload only skips the
    /// search by Id, so the RPC copy is fetched and, when non-null, passed to SetEntityAsync.
    /// </summary>
    public override async Task<CompanyAsset2?> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        CompanyAsset2? result = null;
        if (!forceReload)
            result = entities.Where(o => o.Id == id).FirstOrDefault();
        if (result is null)
        {
            result = await _companyAssetRpc.GetCompanyAssetAsync(id);
            if (result != null)
                await SetEntityAsync(result);
        }
        return result;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _companyAssetRpc.DeleteCompanyAssetAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<CompanyAsset2> SaveEntityAsync(CompanyAsset2 entity)
    {
        // Read before the save, because the RPC's returned entity replaces the argument and
        // SetEntityAsync receives this flag together with it.
        bool isNew = entity.IsNew();
        entity = await _companyAssetRpc.SaveCompanyAssetAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<CompanyAsset2>> LoadCompanyAssetsAsync()
    {
        if (_applicationContextProvider.IsAuthenticated)
        {
            var entities = await _companyAssetRpc.GetCompanyAssetsAsync(_applicationContextProvider.IdCompany);
            return entities.ToList();
        }
        else
            return new List<CompanyAsset2>();
    }

    private Task<List<CompanyAsset2>> GetOrLoadCachedEntitiesAsync()
    {
        // Uses the base StoreKey and BaseCacheExpiry, with LoadCompanyAssetsAsync as the loader
        // and a callback that raises a state-changed notification carrying no id.
        return Cache.GetOrAddAsync(StoreKey,
            LoadCompanyAssetsAsync,
            BaseCacheExpiry,
            async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
    }
}
