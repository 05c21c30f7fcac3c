/*
 * Caches the current company's shift models and routes single fetches, saves and deletes through
 * the shift model RPC. GetOrLoadCachedShiftModelsAsync returns an empty list when there is no
 * company id. Otherwise it gets or fills the cache entry under StoreKey with LoadShiftModelsAsync
 * and attaches a state-changed callback. GetEntityAsync passes any entity it finds to
 * SetEntityAsync, whether it came from the cache or the RPC. Save and delete call the RPC first.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.Rpc.Planning.ShiftModel;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Planning;

public class ShiftModelsSharedStateService : EntitySharedStateServiceBase<ShiftModel2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IShiftModelRpc _shiftModelRpc;

    public ShiftModelsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IShiftModelRpc shiftModelRpc, ILogger<ShiftModelsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("shift-models", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _shiftModelRpc = shiftModelRpc;
    }

    public override async Task<IReadOnlyList<ShiftModel2>> GetEntitiesAsync()
        => (await GetOrLoadCachedShiftModelsAsync()).AsReadOnly();

    public override async Task<ShiftModel2?> GetEntityAsync(long id, bool forceReload = false)
    {
        var shiftModelsInCache = await GetOrLoadCachedShiftModelsAsync();

        ShiftModel2? shiftModel = null;
        if (!forceReload)
        {
            shiftModel = shiftModelsInCache.Where(o => o.Id == id).FirstOrDefault();
        }
        if (shiftModel is null)
        {
            shiftModel = await _shiftModelRpc.GetShiftModelAsync(id);
        }
        // This check is outside the miss branch, so an entity found in the cache is also passed to
        // SetEntityAsync.
        if (shiftModel is not null)
        {
            await SetEntityAsync(shiftModel);
        }

        return shiftModel;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _shiftModelRpc.DeleteShiftModelAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<ShiftModel2> SaveEntityAsync(ShiftModel2 entity)
    {
        // This is read from the caller's instance before the RPC's saved copy replaces it.
        var isNew = entity.IsNew();
        entity = await _shiftModelRpc.SaveShiftModelAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<ShiftModel2>> LoadShiftModelsAsync()
        => (await _shiftModelRpc.GetShiftModelsAsync(_applicationContextProvider.IdCompany)).ToList();

    private Task<List<ShiftModel2>> GetOrLoadCachedShiftModelsAsync()
    {
        if (!_applicationContextProvider.IdCompanyValue.HasValue)
        {
            return Task.FromResult(new List<ShiftModel2>());
        }

        // On a cache hit the stored list is returned. Otherwise LoadShiftModelsAsync fetches the
        // company's models, and BaseCacheExpiry governs how long they stay.
        return Cache.GetOrAddAsync(StoreKey, LoadShiftModelsAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
