/*
 * Keeps the company group's qualifications in a shared cache and routes every read, save and
 * delete through the qualification RPC. The whole list is loaded once under StoreKey and reused
 * until BaseCacheExpiry. Single-item reads fall back to the server when the item is missing or a
 * reload is forced. Writes call the server first and only then update the cache.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Rpc.Companies.Qualification;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Qualification = Gallerio.Zenrinia.DomainModel.Companies.Qualification2;

namespace Zenrinia.Spa.State.Companies;

public class QualificationsSharedStateService : EntitySharedStateServiceBase<Qualification> {

    private readonly IApplicationContextProvider _appContextProvider;
    private readonly IQualificationRpc _qualificationRpc;

    public QualificationsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IQualificationRpc qualificationRpc, ILogger<QualificationsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("qualifications", cache, logger, sharedStateRegistryService) {
        _appContextProvider = applicationContextProvider;
        _qualificationRpc = qualificationRpc;
    }

    public override async Task<IReadOnlyList<Qualification>> GetEntitiesAsync() {
        return (await GetOrLoadCachedQualificationsAsync()).AsReadOnly();
    }

    /// <summary>
    /// Unless forceReload is set, the cached list is searched first; on a miss or a forced reload
    /// the RPC result is stored as an existing entity.
    /// </summary>
    public override async Task<Qualification?> GetEntityAsync(long id, bool forceReload) {
        var qualifications = await GetOrLoadCachedQualificationsAsync();

        Qualification? qualification = null;
        if (!forceReload)
            qualification = qualifications.Where(o => o.Id == id).FirstOrDefault();

        if (qualification == null) {
            qualification = await _qualificationRpc.GetQualificationAsync(id);
            if (qualification != null)
                await SetEntityAsync(qualification, false);
        }

        return qualification;
    }

    public override async Task DeleteEntityAsync(long id) {
        // The server delete runs first, so if it throws the cached entry stays in place.
        await _qualificationRpc.DeleteQualificationAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<Qualification> SaveEntityAsync(Qualification entity) {
        // Captured before saving because the entity returned by the RPC replaces the caller's
        // instance.
        var isNew = entity.IsNew();
        entity = await _qualificationRpc.SaveQualificationAsync(entity);
        await SetEntityAsync(entity, isNew);

        return entity;
    }

    private async Task<List<Qualification>> LoadQualificationsAsync() {
        // Loads by company group, with no authentication check before the call.
        return (await _qualificationRpc.GetQualificationsAsync(_appContextProvider.IdCompaniesGroup)).ToList();
    }

    private Task<List<Qualification>> GetOrLoadCachedQualificationsAsync() {
        // The guard tests the company id rather than the company group used for loading; without a
        // company it returns an uncached empty list.
        if (!_appContextProvider.IdCompanyValue.HasValue)
            return Task.FromResult(new List<Qualification>());

        return Cache.GetOrAddAsync(StoreKey, LoadQualificationsAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync());
    }
}
