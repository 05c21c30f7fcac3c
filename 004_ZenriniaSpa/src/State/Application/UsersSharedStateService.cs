/*
 * Keeps a cached list of User2 entities for the current domain and routes reads and writes through
 * IUserRpc. Reads go through GetOrLoadCachedEntitiesAsync, which asks the base-class cache for the
 * store key and, on a miss, loads the domain's users over RPC. Saves and deletes call the RPC
 * first and only then update the cached entry through the base class. If the remote call throws,
 * the cache is left unchanged.
 */
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Application;

public class UsersSharedStateService : EntitySharedStateServiceBase<User2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IUserRpc _userRpc;

    public UsersSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IUserRpc userRpc,
        ILogger<UsersSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService)
        : base("users", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _userRpc = userRpc;
    }

    public override async Task<IReadOnlyList<User2>> GetEntitiesAsync()
    {
        var users = await GetOrLoadCachedEntitiesAsync();
        return users.AsReadOnly();
    }

    public override async Task<User2?> GetEntityAsync(long id, bool forceReload)
    {
        var users = await GetOrLoadCachedEntitiesAsync();

        // With forceReload set, the cached lookup is skipped so that the RPC below fetches a fresh
        // copy. A cache miss also falls through to the RPC.
        var user = !forceReload ? users.Where(o => o.Id == id).FirstOrDefault() : null;

        if (user is null)
        {
            user = await _userRpc.GetUserAsync(id);
            // Only a found user is written back, passed as not new. A null result leaves the cache
            // untouched and is returned as is.
            if (user is not null)
                await SetEntityAsync(user, false);
        }

        return user;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _userRpc.DeleteUserAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<User2> SaveEntityAsync(User2 entity)
    {
        // Checked before the RPC call because the entity is replaced by the one the RPC returns.
        bool isNew = entity.IsNew();

        entity = await _userRpc.SaveUserAsync(entity, null);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    public async Task<User2> SaveEntityAsync(User2 entity, string? resetPassword)
    {
        bool isNew = entity.IsNew();

        entity = await _userRpc.SaveUserAsync(entity, resetPassword);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<User2>> LoadEntitiesAsync()
    {
        // Without authentication, no RPC call is made and an empty list is returned.
        if (!_applicationContextProvider.IsAuthenticated)
        {
            return new();
        }

        var users = await _userRpc.GetUsersAsync(_applicationContextProvider.IdDomain);
        return users.ToList();
    }

    private Task<List<User2>> GetOrLoadCachedEntitiesAsync()
    {
        return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs()); // Notify re-render after data retrieval
        });
    }
}
