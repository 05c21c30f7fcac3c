/*
 * Keeps the companies group's meal voices in the shared cache, filled through the meal voice RPC
 * and then kept current by single reads, saves and deletes through the base class. It works like
 * the reclassification schemas service, except that a meal voice is saved on its own and a failed
 * save propagates without resetting the state.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Spa.Rpc.Canteen.MealVoices;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Canteen;

/// <summary>
/// Shared cache of the companies group's meal voices under the "meal-voices" store.
/// </summary>
public class MealVoicesSharedStateService : EntitySharedStateServiceBase<MealVoice2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IMealVoiceRpc _mealVoiceRpc;

    public MealVoicesSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IMealVoiceRpc mealVoiceRpc,
        ILogger<MealVoicesSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService)
        : base("meal-voices", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _mealVoiceRpc = mealVoiceRpc;
    }

    public override async Task<IReadOnlyList<MealVoice2>> GetEntitiesAsync()
    {
        var list = await GetOrLoadCachedEntitiesAsync();

        return list.AsReadOnly();
    }

    public override async Task<MealVoice2?> GetEntityAsync(long id, bool forceReload)
    {
        var list = await GetOrLoadCachedEntitiesAsync();

        // forceReload bypasses the cached list: the voice is fetched from the RPC and, when found,
        // stored back with isNew false.
        var mealVoice = forceReload
            ? default(MealVoice2)
            : list.Where(o => o.Id == id).FirstOrDefault();

        if (mealVoice is null)
        {
            mealVoice = await _mealVoiceRpc.GetMealVoiceAsync(id);
            if (mealVoice is not null)
            {
                await SetEntityAsync(mealVoice, false);
            }
        }

        return mealVoice;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _mealVoiceRpc.DeleteMealVoiceAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<MealVoice2> SaveEntityAsync(MealVoice2 entity)
    {
        // Taken before saving because the entity returned by the RPC replaces the argument. If the
        // RPC throws, the cache is left as it was.
        var isNew = entity.IsNew();
        entity = await _mealVoiceRpc.SaveMealVoiceAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<MealVoice2>> LoadMealVoicesAsync()
    {
        // When not signed in, an empty list is handed to the cache as the loaded value.
        if (_applicationContextProvider.IsAuthenticated)
        {
            var mealVoices = await _mealVoiceRpc
                .GetMealVoicesAsync(_applicationContextProvider.IdCompaniesGroup);

            return mealVoices.ToList();
        }

        return new List<MealVoice2>();
    }

    private Task<List<MealVoice2>> GetOrLoadCachedEntitiesAsync()
    {
        // With no companies group, an empty list is returned and never cached.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
        {
            return Task.FromResult(new List<MealVoice2>());
        }

        return Cache.GetOrAddAsync(StoreKey, LoadMealVoicesAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
