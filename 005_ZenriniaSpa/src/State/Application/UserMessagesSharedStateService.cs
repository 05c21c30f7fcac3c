/*
 * Holds user notifications only in the shared cache under "user-messages". Reads go through
 * GetOrLoadCachedEntitiesAsync, whose loader starts the cache with an empty list and whose
 * callback raises a general state-changed event. SaveEntityAsync and DeleteEntityAsync change only
 * that cached list, through the base SetEntityAsync and RemoveEntityAsync, with no RPC call, so
 * messages exist only while the cache keeps them.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Application.UserNotifications;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Application;

/// <inheritdoc cref="EntitySharedStateServiceBase{TEntity}" />
public class UserMessagesSharedStateService : EntitySharedStateServiceBase<UserNotification>
{
    #region members

    private readonly IApplicationContextProvider _applicationContextProvider;   
    private readonly IUserNotificationRpc _userNotificationRpc;

    #endregion

    #region constructor

    public UserMessagesSharedStateService(IApplicationContextProvider applicationContextProvider,
        ICacheService cache,        
        IUserNotificationRpc userNotificationRpc,
        ILogger<UserMessagesSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("user-messages", cache, logger,
        sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _userNotificationRpc = userNotificationRpc;
    }

    #endregion

    #region Implementation of IBaseSharedStateService

    /// <inheritdoc />
    public override async Task<IReadOnlyList<UserNotification>> GetEntitiesAsync()
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        return entities.AsReadOnly();
    }

    public override Task<UserNotification> GetEntityAsync(long id, bool forceReload)
    {
        UserNotification userMessage = null;

        return Task.FromResult(userMessage);
    }

    /// <inheritdoc />
    public override async Task DeleteEntityAsync(long id)
    {
        // Elimina el registro de la cache.
        await RemoveEntityAsync(id);

        // After removal, a Removed event carrying the deleted id is raised, so listeners can drop
        // that single message.
        await NotifyStateChangedAsync(new StateChangedEventArgs(id, StateChangeReason.Removed));
    }

    /// <inheritdoc />
    public override async Task<UserNotification> SaveEntityAsync(UserNotification entity)
    {
        // isNew is read from the incoming entity and passed to SetEntityAsync. The same instance
        // is returned unchanged, since nothing is sent to a server.
        var isNew = entity.IsNew();        

        // Agrega el registro a la cache.
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    #endregion

    #region member methods
    /// <summary>
    /// This always yields an empty list; the cache then holds the messages saved afterwards.
    /// </summary>
    private async Task<List<UserNotification>> LoadUserNotificationAsync()
    {
        await Task.CompletedTask;
        _ = _applicationContextProvider.IsAuthenticated;
        return new List<UserNotification>();
    }

    /// <summary>
    /// Like the other shared states this reads through the cache, so entities saved earlier are
    /// returned by GetEntitiesAsync.
    /// </summary>
    private async Task<List<UserNotification>> GetOrLoadCachedEntitiesAsync()
    {
        // The method group LoadUserNotificationAsync is passed directly as the loader. The
        // callback raises a parameterless StateChangedEventArgs, unlike the Removed event in
        // DeleteEntityAsync.
        return await Cache.GetOrAddAsync(StoreKey, LoadUserNotificationAsync, BaseCacheExpiry, async () =>
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }

    #endregion
}
