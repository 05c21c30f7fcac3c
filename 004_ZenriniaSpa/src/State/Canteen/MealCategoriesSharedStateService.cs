/*
 * Keeps a shared, cached list of meal categories under the "meal-categories" store key. It loads
 * the list through the meal category RPC for the current companies group. Reads go through
 * GetOrLoadCachedEntitiesAsync. Saves and deletes call the RPC first and then update the shared
 * state. Single lookups fall back to the RPC and add what they fetch to the cache.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Spa.Rpc.Canteen.MealCategories;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Canteen;

public class MealCategoriesSharedStateService : EntitySharedStateServiceBase<MealCategory2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IMealCategoryRpc _mealCategoryRpc;

    public MealCategoriesSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IMealCategoryRpc mealCategoryRpc,
        ILogger<MealCategoriesSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService)
        : base("meal-categories", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _mealCategoryRpc = mealCategoryRpc;
    }

    public override async Task<IReadOnlyList<MealCategory2>> GetEntitiesAsync()
    {
        var list = await GetOrLoadCachedEntitiesAsync();

        return list.AsReadOnly();
    }

    public override async Task<MealCategory2?> GetEntityAsync(long id, bool forceReload)
    {
        var list = await GetOrLoadCachedEntitiesAsync();

        // With forceReload the cached match is ignored and the RPC is always asked. The list is
        // still loaded first, so the cache gets filled either way.
        var mealCategory = forceReload
            ? default(MealCategory2)
            : list.Where(o => o.Id == id).FirstOrDefault();

        // Also reached when the id is absent from the cached list. A found entity is stored with
        // isNew false.
        if (mealCategory is null)
        {
            mealCategory = await _mealCategoryRpc.GetMealCategoryAsync(id);
            if (mealCategory is not null)
            {
                await SetEntityAsync(mealCategory, false);
            }
        }

        return mealCategory;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // The RPC delete runs before the cache removal, so if it throws, the entity stays in
        // shared state.
        await _mealCategoryRpc.DeleteMealCategoryAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<MealCategory2> SaveEntityAsync(MealCategory2 entity)
    {
        // Captured before the RPC call, because the entity the RPC returns replaces the argument.
        var isNew = entity.IsNew();
        entity = await _mealCategoryRpc.SaveMealCategoryAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<MealCategory2>> LoadMealCategoriesAsync()
    {
        // When not authenticated the loader yields an empty list instead of calling the RPC.
        if (_applicationContextProvider.IsAuthenticated)
        {
            var mealCategories = await _mealCategoryRpc
                .GetMealCategoriesAsync(_applicationContextProvider.IdCompaniesGroup);

            return mealCategories.ToList();
        }

        return new List<MealCategory2>();
    }

    private Task<List<MealCategory2>> GetOrLoadCachedEntitiesAsync()
    {
        // Without a companies group value this returns a fresh empty list and never touches the
        // cache.
        if (!_applicationContextProvider.IdCompaniesGroupValue.HasValue)
        {
            return Task.FromResult(new List<MealCategory2>());
        }

        // Passes a callback that raises a state-changed notification to subscribers.
        return Cache.GetOrAddAsync(StoreKey, LoadMealCategoriesAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
