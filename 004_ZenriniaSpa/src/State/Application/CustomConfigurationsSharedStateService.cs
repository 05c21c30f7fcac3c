/*
 * Keeps the custom configurations for the current companies group, company and user in the shared
 * cache under the "custom-configurations" key, and sends reads, saves and deletes through the
 * configuration RPC. Every read goes through GetOrLoadCachedCustomConfigurationsAsync, which loads
 * the whole list from the server on a cache miss. Single lookups and the type and owner query work
 * against that list. Writes go to the server first and update the local state only after the RPC
 * returns.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Application;

public class CustomConfigurationsSharedStateService : EntitySharedStateServiceBase<CustomConfiguration2> {
   private readonly IApplicationContextProvider _applicationContextProvider;
   private readonly ICustomConfigurationRpc _customConfigurationRpc;

   public CustomConfigurationsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, ICustomConfigurationRpc customConfigurationRpc, ILogger<CustomConfigurationsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("custom-configurations", cache, logger, sharedStateRegistryService) {
      _applicationContextProvider = applicationContextProvider;
      _customConfigurationRpc = customConfigurationRpc;
   }

   #region Public metodos

   public override async Task<IReadOnlyList<CustomConfiguration2>> GetEntitiesAsync() {
      var customConfigurations = await GetOrLoadCachedCustomConfigurationsAsync();

      return customConfigurations.AsReadOnly();
   }

   /// <summary>
   /// With forceReload false, the cached list is searched by Id. A true flag, or a miss, fetches
   /// that one configuration from the server and passes it to SetEntityAsync with isNew set to
   /// false, so it is handled as an existing entity.
   /// </summary>
   public override async Task<CustomConfiguration2> GetEntityAsync(long id, bool forceReload) {
      var customConfigurations = await GetOrLoadCachedCustomConfigurationsAsync();

      CustomConfiguration2? customConfiguration = null;

      if (!forceReload) {
         customConfiguration = customConfigurations.Where(o => o.Id == id).FirstOrDefault();
      }

      if (customConfiguration == null) {
         customConfiguration = await _customConfigurationRpc.GetCustomConfigurationAsync(id);

         await SetEntityAsync(customConfiguration, false);
      }

      return customConfiguration;
   }


   /// <summary>
   /// Narrows the cached list step by step: by type every time, by companies group only when one is
   /// given, and by company only when one is given. The company filter also keeps rows with no
   /// IdCompany, so for idCompany 5 the rows with IdCompany null or 5 stay and a row with 7 is
   /// dropped.
   /// </summary>
   public async Task<IReadOnlyList<CustomConfiguration2>> GetByTypeAndOwnerAsync(CustomConfigurationType type, long? idCompaniesGroup, long? idCompany) {
      var customConfigurations = (await GetEntitiesAsync()).ToArray();

      customConfigurations = customConfigurations.Where(o => o.ConfigurationType == type).ToArray();

      if (idCompaniesGroup is not null) {
         customConfigurations = customConfigurations.Where(o => o.IdCompaniesGroup == idCompaniesGroup).ToArray();
      }

      if (idCompany is not null) {
         customConfigurations = customConfigurations.Where(o => o.IdCompany is null || o.IdCompany == idCompany).ToArray();
      }

      return customConfigurations;
   }

   /// <summary>
   /// The server delete runs first; if it throws, RemoveEntityAsync is never reached and the local
   /// state keeps the entry.
   /// </summary>
   public override async Task DeleteEntityAsync(long id) {
      await _customConfigurationRpc.DeleteCustomConfigurationAsync(id);
      await RemoveEntityAsync(id);
   }

   public override async Task<CustomConfiguration2> SaveEntityAsync(CustomConfiguration2 entity) {
      // Read before the RPC call, because entity is then replaced by the copy the server returns.
      var isNew = entity.IsNew();

      entity = await _customConfigurationRpc.SaveCustomConfigurationAsync(entity);

      await SetEntityAsync(entity, isNew);

      return entity;
   }

   #endregion

   #region Private methods 

   /// <summary>
   ///    Recupera la lista de configuraciones de la capa servidora
   /// </summary>
   private async Task<List<CustomConfiguration2>> LoadCustomConfigurationsAsync() {
      // The server list is scoped by the companies group, company and user taken from the current
      // application context.
      return (await _customConfigurationRpc.GetCustomConfigurationsAsync(_applicationContextProvider.IdCompaniesGroup!, _applicationContextProvider.IdCompany!, _applicationContextProvider.IdUser!)).ToList();
   }

   private Task<List<CustomConfiguration2>> GetOrLoadCachedCustomConfigurationsAsync() {
      return Cache.GetOrAddAsync(StoreKey, LoadCustomConfigurationsAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
   }

   #endregion
}
