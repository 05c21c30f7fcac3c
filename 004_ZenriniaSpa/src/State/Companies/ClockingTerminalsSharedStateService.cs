/*
 * Keeps the current company's clocking terminals as one cached list under the base class's store
 * key, and serves reads from that list. The first read goes through the RPC client, and later
 * reads reuse the cached list until it expires. Single lookups fall back to a server fetch and
 * write the result back into the cache. Saves and deletes call the server first and then update
 * the cache through the base class's SetEntityAsync and RemoveEntityAsync. Reads and writes here
 * share the one cache entry, so a save or delete is visible to every later read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Rpc.Companies.ClockingTerminal;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

// ReSharper disable once CheckNamespace
namespace Zenrinia.Spa.State.Companies;

public class ClockingTerminalsSharedStateService : EntitySharedStateServiceBase<ClockingTerminal2>
{
    private readonly IApplicationContextProvider _applicationContextProvider;

    private readonly IClockingTerminalRpc _clockingTerminalRpc;

    public ClockingTerminalsSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        IClockingTerminalRpc clockingTerminalRpc,
        ILogger<ClockingTerminalsSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService)
        : base("clocking-terminals", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _clockingTerminalRpc = clockingTerminalRpc;
    }

    public override async Task<IReadOnlyList<ClockingTerminal2>> GetEntitiesAsync()
    {
        // The cached list is wrapped as read-only, so callers cannot add or remove items in the
        // cached instance through this result.
        return (await GetOrLoadCachedClockingTerminalsAsync()).AsReadOnly();
    }

    public override async Task<ClockingTerminal2> GetEntityAsync(long id, bool forceReload)
    {
        // The list is loaded or cached first, even when forceReload is true, so the cache entry
        // exists before any single entity is written into it.
        var list = await GetOrLoadCachedClockingTerminalsAsync();

        ClockingTerminal2 clockingTerminal = null;

        if (!forceReload)
        {
            // With forceReload false this is a linear search by Id. A miss, such as an Id added by
            // another session, falls through to the server fetch below.
            clockingTerminal = list.Where((ClockingTerminal2 o) => o.Id == id).FirstOrDefault();
        }

        if (clockingTerminal == null)
        {
            clockingTerminal = await _clockingTerminalRpc.GetClockingTerminalAsync(id);
            // A null result from the server is returned as is, and the cache is left unchanged.
            if (clockingTerminal != null)
            {
                // isNew is false because the entity was fetched by an Id that already exists on
                // the server.
                await SetEntityAsync(clockingTerminal, isNew: false);
            }
        }

        return clockingTerminal;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _clockingTerminalRpc.DeleteClockingTerminalAsync(id);
        // The cache entry is removed only after the server delete returns. If the RPC throws, the
        // cached entity stays.
        await RemoveEntityAsync(id);
    }

    public override async Task<ClockingTerminal2> SaveEntityAsync(ClockingTerminal2 entity)
    {
        // IsNew is read before the save because the next line replaces entity with the instance
        // the server returns.
        var isNew = entity.IsNew();
        entity = await _clockingTerminalRpc.SaveClockingTerminalAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<ClockingTerminal2>> LoadClockingTerminalsAsync()
    {
        // With no company selected, the loader returns an empty list instead of calling the
        // server. That list is handed back to the cache like any other loaded result.
        if (!_applicationContextProvider.IdCompanyValue.HasValue)
        {
            // No hay compañía establecida
            return new List<ClockingTerminal2>();
        }

        return (await _clockingTerminalRpc.GetClockingTerminalsAsync(_applicationContextProvider.IdCompany)).ToList();
    }

    private Task<List<ClockingTerminal2>> GetOrLoadCachedClockingTerminalsAsync()
    {
        return Cache.GetOrAddAsync(StoreKey, LoadClockingTerminalsAsync, BaseCacheExpiry, async delegate
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }
}
