/*
 * Holds the company's HR configuration as a cached list of at most one entry, loaded through the
 * configuration RPC for the company in the application context. GetOrLoadCachedEntitiesAsync fills
 * the cache with LoadCompanyHRConfigurationsAsync. That loader yields an empty list when no user
 * is authenticated or when the RPC returns null. GetEntityAsync returns the first cached entry, or
 * asks the RPC again and stores a non-null result. SaveEntityAsync empties the cached list before
 * storing the saved configuration.
 */
using Zenrinia.Spa.Rpc.HR.CompanyHRConfigurations;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.State.HR;


/// <summary>
/// Entity's shared state service
/// </summary>
public class CompanyHRConfigurationSharedStateService : EntitySharedStateServiceBase<CompanyHRConfiguration>
{
    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly ICompanyHRConfigurationRpc _companyHRConfigurationRpc;

    public CompanyHRConfigurationSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, ICompanyHRConfigurationRpc companyHRConfigurationRpc, ILogger<CompanyHRConfigurationSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("company-hr-configuration", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _companyHRConfigurationRpc = companyHRConfigurationRpc;
    }

    public override async Task<IReadOnlyList<CompanyHRConfiguration>> GetEntitiesAsync()
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        return entities.AsReadOnly();
    }
    /// <summary>
    /// The company is taken from IdCompany in the application context, both for the cache and for
    /// the RPC fallback, rather than from the idCompany argument; forceReload only skips the cached
    /// entry.
    /// </summary>
    public override async Task<CompanyHRConfiguration?> GetEntityAsync(long idCompany, bool forceReload)
    {
        var entities = await GetOrLoadCachedEntitiesAsync();
        CompanyHRConfiguration? result = null;
        if (!forceReload)
            result = entities.FirstOrDefault();
        if (result is null)
        {
            // Null when none is stored yet; only a configuration is cached.
            result = await _companyHRConfigurationRpc.GetCompanyHRConfigurationAsync(_applicationContextProvider.IdCompany);
            if (result is not null)
                await SetEntityAsync(result);
        }
        return result;
    }
    public override Task DeleteEntityAsync(long _)
    {
        throw new NotImplementedException();
    }
    public override async Task<CompanyHRConfiguration> SaveEntityAsync(CompanyHRConfiguration entity)
    {
        // Taken before the save, because the RPC's returned entity replaces the argument; the flag
        // goes to SetEntityAsync with it.
        bool isNew = entity.IsNew();
        entity = await _companyHRConfigurationRpc.SaveCompanyHRConfigurationAsync(entity);
        // The saved configuration replaces the one loaded, so the cache keeps at most one.
        GetDataEntitiesList()?.Clear();
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<CompanyHRConfiguration>> LoadCompanyHRConfigurationsAsync()
    {
        var result = new List<CompanyHRConfiguration>();
        // An unauthenticated context gets an empty list, and so does a company whose configuration
        // the RPC returns as null, so callers see zero entries rather than a null list.
        if (_applicationContextProvider.IsAuthenticated)
        {
            var entity = await _companyHRConfigurationRpc.GetCompanyHRConfigurationAsync(_applicationContextProvider.IdCompany);
            if (entity != null)
                result.Add(entity);
        }
        return result;
    }

    private Task<List<CompanyHRConfiguration>> GetOrLoadCachedEntitiesAsync()
    {
        // Uses the base StoreKey and BaseCacheExpiry, this class's loader, and a callback that
        // raises a state-changed notification with no id.
        return Cache.GetOrAddAsync(StoreKey,
            LoadCompanyHRConfigurationsAsync,
            BaseCacheExpiry,
            async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
    }
}
