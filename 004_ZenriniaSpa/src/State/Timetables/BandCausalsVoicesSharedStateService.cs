/*
 * Holds the companies group's band-causal voices in one cached list and pairs each change made
 * through the voice RPC with an update to the base state. GetOrLoadCachedBandCausalsVoicesAsync is
 * the only way reads reach the list, loading it through the cache with LoadBandCausalsVoicesAsync.
 * GetEntityAsync searches that list and uses the RPC on a miss or a forced reload. Saves and
 * deletes go to the RPC before SetEntityAsync or RemoveEntityAsync.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Rpc.Timetables.BandCausalsVoices;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Timetables;

public class BandCausalsVoicesSharedStateService : EntitySharedStateServiceBase<BandCausalsVoice2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IBandCausalsVoiceRpc _bandCausalsVoiceRpc;

    public BandCausalsVoicesSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IBandCausalsVoiceRpc bandCausalsVoiceRpc,
        ILogger<BandCausalsVoicesSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService) : base(
        "band-causals-voices",
        cache,
        logger,
        sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _bandCausalsVoiceRpc = bandCausalsVoiceRpc;
    }

    public override async Task<IReadOnlyList<BandCausalsVoice2>> GetEntitiesAsync()
    {
        var result = await GetOrLoadCachedBandCausalsVoicesAsync();
        // AsReadOnly wraps the list without copying it, so callers see the same instance the cache
        // returned.
        return result.AsReadOnly();
    }

    public override async Task<BandCausalsVoice2> GetEntityAsync(long id, bool forceReload)
    {
        List<BandCausalsVoice2> bandCausalsVoices = await GetOrLoadCachedBandCausalsVoicesAsync();
        BandCausalsVoice2? bandCausalsVoice = null;

        if (!forceReload)
        {
            // Skipped when forceReload is true; the first matching id wins.
            bandCausalsVoice = bandCausalsVoices.Where(o => o.Id == id).FirstOrDefault();
        }

        if (bandCausalsVoice == null)
        {
            // Whatever the RPC returns is only pushed into state when it is non-null; a null
            // result is returned as is, despite the non-nullable return type.
            bandCausalsVoice = await _bandCausalsVoiceRpc.GetBandCausalsVoiceAsync(id);

            if (bandCausalsVoice != null)
            {
                await SetEntityAsync(bandCausalsVoice, false);
            }
        }

        return bandCausalsVoice!;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // If the RPC throws, RemoveEntityAsync is never reached and local state keeps the voice.
        await _bandCausalsVoiceRpc.DeleteBandCausalsVoiceAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<BandCausalsVoice2> SaveEntityAsync(BandCausalsVoice2 entity)
    {
        // Captured before the RPC call replaces entity with the saved instance.
        var isNew = entity.IsNew();
        entity = await _bandCausalsVoiceRpc.SaveBandCausalsVoiceAsync(entity);

        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<BandCausalsVoice2>> LoadBandCausalsVoicesAsync()
    {
        return (await _bandCausalsVoiceRpc.GetBandCausalsVoicesAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<BandCausalsVoice2>> GetOrLoadCachedBandCausalsVoicesAsync()
    {
        // No companies-group value means a fresh empty list on every call, bypassing the cache and
        // the RPC.
        if (_applicationContextProvider.IdCompaniesGroupValue == null)
        {
            return Task.FromResult(new List<BandCausalsVoice2>());
        }

        return Cache.GetOrAddAsync(
            StoreKey,
            LoadBandCausalsVoicesAsync,
            BaseCacheExpiry,
            async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
