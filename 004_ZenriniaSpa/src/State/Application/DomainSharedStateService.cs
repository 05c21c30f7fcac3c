/*
 * Exposes the current user's domain as a one-item cached list under the "domains" key. The state
 * is read-only: the RPC only fetches the current user's domain, and save and delete throw
 * NotSupportedException.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Application;

public class DomainSharedStateService : EntitySharedStateServiceBase<Domain2> {
   private readonly IDomainRpc _domainRpc;

   public DomainSharedStateService(ICacheService cache, IDomainRpc domainRpc, ILogger<DomainSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("domains", cache, logger, sharedStateRegistryService) {
      _domainRpc = domainRpc;
   }

   #region Public methods

   public override async Task<IReadOnlyList<Domain2>> GetEntitiesAsync() {
      var domains = await GetOrLoadCachedEntitiesAsync();

      return domains.AsReadOnly();
   }

   /// <summary>
   /// The id is used only to search the cached list. On a miss, or with forceReload, the current
   /// user's domain is fetched again whatever id was asked for, and it is handed to SetEntityAsync
   /// as an existing entity.
   /// </summary>
   public override async Task<Domain2> GetEntityAsync(long id, bool forceReload) {
      var domains = await GetOrLoadCachedEntitiesAsync();

      Domain2? domain = null;

      if (!forceReload) {
         domain = domains.Where(o => o.Id == id).FirstOrDefault();
      }

      if (domain == null) {
         domain = await _domainRpc.GetCurrentUserDomainAsync();

         await SetEntityAsync(domain, false);
      }
      return domain;
   }

   public override Task DeleteEntityAsync(long id) {
      throw new NotSupportedException();
   }

   public override Task<Domain2> SaveEntityAsync(Domain2 entity) {
      throw new NotSupportedException();
   }

   #endregion

   #region Private methods 

   /// <summary>
   ///    Recupera de la capa servidora el dominio del usuario actual como lista
   /// </summary>
   private async Task<List<Domain2>> LoadEntitiesAsync() {
      // Wraps the single domain in a list so it has the list shape that GetEntitiesAsync and
      // GetEntityAsync read from the cache.
      var domain = await _domainRpc.GetCurrentUserDomainAsync();

      return new List<Domain2>(new Domain2[] { domain });
   }

   private Task<List<Domain2>> GetOrLoadCachedEntitiesAsync() {
      return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
   }

   #endregion
}
