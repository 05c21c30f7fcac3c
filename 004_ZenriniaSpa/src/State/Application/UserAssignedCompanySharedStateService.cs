/*
 * Caches the full list of user-to-company assignments under the "user-assigned-companies" key.
 * Lookups by user, by company or by both are answered by filtering that list in memory.
 * Single-entity reads, saves and deletes go through the assignment RPC and then update the cached
 * state. The bulk save resets the state instead.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Application.UserAssignedCompany;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Application {
   public class UserAssignedCompanySharedStateService : EntitySharedStateServiceBase<UserAssignedCompany2> {
      private readonly IUserAssignedCompanyRpc _userAssignedCompanyRpc;

      public UserAssignedCompanySharedStateService(ICacheService cache, IUserAssignedCompanyRpc userAssignedCompanyRpc, ILogger<UserAssignedCompanySharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base("user-assigned-companies", cache, logger, sharedStateRegistryService) {
         _userAssignedCompanyRpc = userAssignedCompanyRpc;
      }

      #region Public methods

      /// <summary>
      /// These three queries share the cached list from GetEntitiesAsync and return new arrays, so
      /// an unmatched id gives an empty array, not null.
      /// </summary>
      public async Task<IEnumerable<UserAssignedCompany2>> GetForCompanyAsync(long idCompany) {
         var entities = await GetEntitiesAsync();

         return entities.Where(o => o.IdCompany == idCompany).ToArray();
      }
      public async Task<IEnumerable<UserAssignedCompany2>> GetForUserAsync(long idUser) {
         var entities = await GetEntitiesAsync();

         return entities.Where(o => o.IdUser == idUser).ToArray();
      }

      public async Task<IEnumerable<UserAssignedCompany2>> GetForUserAndCompanyAsync(long idUser, long idCompany) {
         var entities = await GetEntitiesAsync();

         return entities.Where(o => o.IdUser == idUser && o.IdCompany == idCompany).ToArray();
      }

      public override async Task<IReadOnlyList<UserAssignedCompany2>> GetEntitiesAsync() {
         var entities = await GetOrLoadCachedEntitiesAsync();

         return entities.AsReadOnly();
      }

      /// <summary>
      /// Unlike the other entity services here, the result can be null. A cache miss or forceReload
      /// asks the server, and only a non-null answer is passed to SetEntityAsync.
      /// </summary>
      public override async Task<UserAssignedCompany2?> GetEntityAsync(long id, bool forceReload) {
         var entities = await GetOrLoadCachedEntitiesAsync();

         UserAssignedCompany2? userAssignedCompany = null;

         if (!forceReload) {
            userAssignedCompany = entities.Where(o => o.Id == id).FirstOrDefault();
         }

         if (userAssignedCompany == null) {
            userAssignedCompany = await _userAssignedCompanyRpc.GetUserAssignedCompanyAsync(id);

            if (userAssignedCompany != null) {
               await SetEntityAsync(userAssignedCompany, false);
            }
         }

         return userAssignedCompany;
      }

      /// <summary>
      /// The server delete comes first, so a failing RPC leaves the cached assignment in place.
      /// </summary>
      public override async Task DeleteEntityAsync(long id) {
         await _userAssignedCompanyRpc.DeleteUserAssignedCompanyAsync(id);
         await RemoveEntityAsync(id);
      }

      public override async Task<UserAssignedCompany2> SaveEntityAsync(UserAssignedCompany2 entity) {
         // Captured before the save, because entity is then reassigned to the copy the server
         // returns.
         var isNew = entity.IsNew();
         entity = await _userAssignedCompanyRpc.SaveUserAssignedCompanyAsync(entity);

         await SetEntityAsync(entity, isNew);

         return entity;
      }

      /// <summary>
      /// Saves the whole set for idUser in one RPC, then calls ResetStateAsync rather than updating
      /// the cached entries one at a time.
      /// </summary>
      public async Task SaveEntitiesAsync(long idUser, IEnumerable<UserAssignedCompany2> entities) {
         await _userAssignedCompanyRpc.SaveUserAssignedCompaniesAsync(idUser, entities);
         await ResetStateAsync();
      }

      #endregion

      #region Private methods 

      /// <summary>
      ///    Recupera de la capa servidora la lista de empresas asociadas a usuarios
      /// </summary>
      private async Task<List<UserAssignedCompany2>> LoadEntitiesAsync() {
         // No filter is sent: the server's full assignment list becomes the cache that
         // GetForCompanyAsync, GetForUserAsync and GetForUserAndCompanyAsync search.
         return (await _userAssignedCompanyRpc.GetUserAssignedCompaniesAsync()).ToList();
      }

      private Task<List<UserAssignedCompany2>> GetOrLoadCachedEntitiesAsync() {
         return Cache.GetOrAddAsync(StoreKey, LoadEntitiesAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
      }

      #endregion
   }
}
