/*
 * Keeps the current companies group's band causals as one cached list and sends reads, saves and
 * deletes through the band-causal RPC. Every read starts in GetOrLoadCachedBandCausalsAsync, which
 * fills the cache from LoadBandCausalsAsync under StoreKey. Single lookups fall back to the RPC
 * and pass what they fetch to SetEntityAsync. Writes call the RPC first and then update the base
 * state, and the two daily filters work on the same cached list.
 */
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Rpc.Timetables.BandCausals;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Timetables;

public class BandCausalsSharedStateService : EntitySharedStateServiceBase<BandCausal2>
{
    /// <summary>
    /// Supplies the companies-group id, which both decides whether the cache is used at all and is
    /// the argument for loading the list.
    /// </summary>
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IBandCausalRpc _bandCausalRpc;

    public BandCausalsSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IBandCausalRpc bandCausalRpc,
        ILogger<BandCausalsSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService) : base(
        "band-causals",
        cache,
        logger,
        sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _bandCausalRpc = bandCausalRpc;
    }

    public override async Task<IReadOnlyList<BandCausal2>> GetEntitiesAsync()
    {
        var result = await GetOrLoadCachedBandCausalsAsync();
        return result.AsReadOnly();
    }

    public override async Task<BandCausal2> GetEntityAsync(long id, bool forceReload)
    {
        List<BandCausal2> bandCausals = await GetOrLoadCachedBandCausalsAsync();
        BandCausal2? bandCausal = null;

        // With forceReload the list is still loaded but is not searched, so the RPC is always
        // called; FirstOrDefault takes the first match if ids repeat.
        if (!forceReload)
        {
            bandCausal = bandCausals.Where(o => o.Id == id).FirstOrDefault();
        }

        // Only a non-null RPC result goes to SetEntityAsync, with isNew false; if the RPC also
        // yields nothing, null is returned despite the non-nullable return type.
        if (bandCausal == null)
        {
            bandCausal = await _bandCausalRpc.GetBandCausalAsync(id);

            if (bandCausal != null)
            {
                await SetEntityAsync(bandCausal, false);
            }
        }

        return bandCausal!;
    }

    public async Task<BandCausal2[]> GetDailyBandCausals()
    {
        var bandCausals = await GetEntitiesAsync();
        // The cached list is filtered again on each call and a new array is returned;
        // DailyTotalTime causals are left out here and come from GetDailyTimeBandCausals.
        var dailyBandCausals = bandCausals.Where(o => o.CausalType == BandCausalType2.Daily).ToArray();

        return dailyBandCausals;
    }

    public async Task<BandCausal2[]> GetDailyTimeBandCausals()
    {
        var bandCausals = await GetEntitiesAsync();
        var dailyTimeBandCausals = bandCausals.Where(o => o.CausalType == BandCausalType2.DailyTotalTime).ToArray();

        return dailyTimeBandCausals;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _bandCausalRpc.DeleteBandCausalAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<BandCausal2> SaveEntityAsync(BandCausal2 entity)
    {
        // isNew is read before the RPC call because entity is then replaced by the instance the
        // RPC returns.
        var isNew = entity.IsNew();
        entity = await _bandCausalRpc.SaveBandCausalAsync(entity);

        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<BandCausal2>> LoadBandCausalsAsync()
    {
        return (await _bandCausalRpc.GetBandCausalsAsync(_applicationContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<BandCausal2>> GetOrLoadCachedBandCausalsAsync()
    {
        // Without a companies-group value, an empty list is returned and neither the cache nor the
        // RPC is touched, so GetEntityAsync always falls through to the RPC.
        if (_applicationContextProvider.IdCompaniesGroupValue == null)
        {
            return Task.FromResult(new List<BandCausal2>());
        }

        // The fourth argument is a callback that raises NotifyStateChangedAsync with empty event
        // args.
        return Cache.GetOrAddAsync(
            StoreKey,
            LoadBandCausalsAsync,
            BaseCacheExpiry,
            async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
    }
}
