/*
 * Holds the current company's settings as a single cached DTO under its own key for one hour.
 * Unlike the list services, it manages its own cache key and expiry instead of inheriting them.
 * Reads go through GetOrAddAsync, which loads by the context's company Id on a miss. A forced
 * reload refetches and overwrites the cached value. ResetStateAsync drops the entry so the next
 * read loads again, and every write or reset raises a state-changed notification.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Dto.Company;
using Zenrinia.Spa.Rpc.Companies.Company;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

// ReSharper disable once CheckNamespace
namespace Zenrinia.Spa.State.Companies;

public class CompanySettingsSharedStateService : SharedStateServiceBase
{
    private readonly ICacheService _cache;

    private readonly IApplicationContextProvider _applicationContextProvider;

    private readonly ICompanyRpc _companyRpc;

    /// <summary>
    /// Both the expiry and the key are fixed per instance and are used for every cache call in this
    /// class.
    /// </summary>
    private readonly TimeSpan _baseCacheExpiry = TimeSpan.FromHours(1.0);

    private readonly string _storeKey = "company-settings";

    public CompanySettingsSharedStateService(
        IApplicationContextProvider applicationContextProvider,
        ICacheService cache,
        ICompanyRpc companyRpc,
        ILogger<CompanySettingsSharedStateService> logger,
        ISharedStateRegistryService sharedStateRegistryService)
        : base(logger, sharedStateRegistryService)
    {
        _cache = cache;
        _applicationContextProvider = applicationContextProvider;
        _companyRpc = companyRpc;
    }

    public override async Task ResetStateAsync()
    {
        // Removing the key makes the next GetOrLoad call run the loader again, for example after
        // the selected company changes.
        _cache.RemoveData(_storeKey);
        await NotifyStateChangedAsync(new StateChangedEventArgs());
    }

    public async Task<CompanySettingsDTO> GetEntityAsync()
    {
        return await GetOrLoadCachedCurrentUserCompanySettingsAsync();
    }

    public async Task<CompanySettingsDTO> GetEntityAsync(bool forceReload)
    {
        // The cached read happens even when forceReload is true. On a cold cache, a forced reload
        // therefore calls the server twice: once in the loader and once below.
        var current = await GetOrLoadCachedCurrentUserCompanySettingsAsync();

        CompanySettingsDTO settings = null;

        if (!forceReload)
        {
            settings = current;
        }

        // This branch also runs when forceReload is false but the cached value is null, so a
        // missing settings object is asked for again on each call.
        if (settings == null)
        {
            settings = await _companyRpc.GetCompanySettingsAsync(_applicationContextProvider.IdCompany);
            // The fetched settings are written to the cache and a notification is raised, even
            // when the server returns null.
            await SetEntityAsync(settings);
        }

        return settings;
    }

    private async Task<CompanySettingsDTO> LoadCurrentUserCompanySettingsAsync()
    {
        // The company Id is read from the context on every load, so the settings follow whichever
        // company is current when the cache misses.
        var idCompany = _applicationContextProvider.IdCompany;
        return await _companyRpc.GetCompanySettingsAsync(idCompany);
    }

    private Task<CompanySettingsDTO> GetOrLoadCachedCurrentUserCompanySettingsAsync()
    {
        return _cache.GetOrAddAsync(_storeKey, LoadCurrentUserCompanySettingsAsync, _baseCacheExpiry, async delegate
        {
            await NotifyStateChangedAsync(new StateChangedEventArgs());
        });
    }

    private async Task SetEntityAsync(CompanySettingsDTO companySettings)
    {
        _cache.SetData(_storeKey, companySettings, _baseCacheExpiry);
        await NotifyStateChangedAsync(new StateChangedEventArgs());
    }
}
