/*
 * Caches the shift bands of the company in the application context and sends lookups, saves and
 * deletes to the shift-band RPC. While IdCompanyValue is null, GetOrLoadCachedShiftBandsAsync
 * returns a fresh empty list without touching the cache. Otherwise it gets or fills the cached
 * list with LoadShiftBandsAsync. Single lookups search that list by Id and fall back to the RPC,
 * storing non-null results. Saves and deletes update the shared state only after the RPC call
 * returns.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.ShiftBand;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.PlanningWithBandShifts;
/// <summary>
/// Entity's shared state service
/// </summary>
public class ShiftBandsSharedStateService : EntitySharedStateServiceBase<ShiftBand2>
{
    private readonly IApplicationContextProvider _appContextProvider;
    private readonly IShiftBandRpc _shiftBandRpc;

    public ShiftBandsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IShiftBandRpc shiftBandRpc, ILogger<ShiftBandsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("shift-bands", cache, logger, sharedStateRegistryService)
    {
        _appContextProvider = applicationContextProvider;
        _shiftBandRpc = shiftBandRpc;
    }

    public override async Task<IReadOnlyList<ShiftBand2>> GetEntitiesAsync()
    {
        var entities = await GetOrLoadCachedShiftBandsAsync();
        return entities.AsReadOnly();
    }

    /// <summary>
    /// forceReload skips the Id search but not the list load; the RPC result, when non-null, is
    /// passed to SetEntityAsync.
    /// </summary>
    public override async Task<ShiftBand2?> GetEntityAsync(long id, bool forceReload)
    {
        var entities = await GetOrLoadCachedShiftBandsAsync();
        ShiftBand2? result = null;
        if (!forceReload)
            result = entities.Where(o => o.Id == id).FirstOrDefault();
        if (result is null)
        {
            result = await _shiftBandRpc.GetShiftBandAsync(id);
            if (result != null)
                await SetEntityAsync(result);
        }
        return result;
    }
    public override async Task DeleteEntityAsync(long id)
    {
        await _shiftBandRpc.DeleteShiftBandAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<ShiftBand2> SaveEntityAsync(ShiftBand2 entity)
    {
        // Read before the RPC save, because the returned entity replaces the argument.
        bool isNew = entity.IsNew();
        entity = await _shiftBandRpc.SaveShiftBandAsync(entity);
        await SetEntityAsync(entity, isNew);        
        return entity;
    }

    /// <summary>
    /// There is no authentication check here; the IdCompanyValue guard in
    /// GetOrLoadCachedShiftBandsAsync is what keeps this loader from running without a company.
    /// </summary>
    private async Task<List<ShiftBand2>> LoadShiftBandsAsync()
    {
        var entities = await _shiftBandRpc.GetShiftBandsAsync(_appContextProvider.IdCompany);
        return entities.ToList();
    }

    private Task<List<ShiftBand2>> GetOrLoadCachedShiftBandsAsync()
    {
        // With no company set, nothing is stored under StoreKey, so a later call made once a
        // company is set still reaches the cache and its loader.
        if (_appContextProvider.IdCompanyValue == null) return Task.FromResult(new List<ShiftBand2>());

        return Cache.GetOrAddAsync(StoreKey,
            LoadShiftBandsAsync,
            BaseCacheExpiry,
            async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
    }
}
