/*
 * Caches the graphic settings of the current companies group and company under the
 * "graphic-settings" key, and loads them through the parameter RPC on a miss. Unlike the entity
 * services, it holds one settings object rather than a list, and it keeps its own cache reference
 * and key.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Dto.Application;
using Zenrinia.Spa.Rpc.Application.Parameters;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Application;

public class GraphicSettingsSharedStateService : SharedStateServiceBase, ISharedStateService {
   private readonly IApplicationContextProvider _applicationContextProvider;
   private readonly IParameterRpc _parameterRpc;
   private readonly ICacheService _cache;
   private readonly string _storeKey = "graphic-settings";

   public GraphicSettingsSharedStateService(IApplicationContextProvider applicationContextProvider, ICacheService cache, IParameterRpc parameterRpc, ILogger<GraphicSettingsSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService) : base(logger, sharedStateRegistryService) {
      _applicationContextProvider = applicationContextProvider;
      _cache = cache;
      _parameterRpc = parameterRpc;
   }

   #region Public methods

   public Task<GraphicSettingsDTO> GetGraphicSettingsAsync() {
      return GetOrLoadCachedGraphicSettingsAsync();
   }

   /// <summary>
   /// Removing the key leaves nothing stored for the next GetGraphicSettingsAsync call to find, and
   /// listeners are told that the state changed.
   /// </summary>
   public override async Task ResetStateAsync() {
      _cache.RemoveData(_storeKey);
      await NotifyStateChangedAsync(new StateChangedEventArgs());
   }

   #endregion

   #region Private methods

   private async Task<GraphicSettingsDTO> LoadGraphicSettingsAsync() {
      // Without an authenticated context no RPC is made, and a default GraphicSettingsDTO is
      // returned instead.
      if (_applicationContextProvider.IsAuthenticated) {
         return await _parameterRpc.GetGraphicSettingsAsync(_applicationContextProvider.IdCompaniesGroup, _applicationContextProvider.IdCompany);
      }
      return new GraphicSettingsDTO();

   }
   private Task<GraphicSettingsDTO> GetOrLoadCachedGraphicSettingsAsync() {
      return _cache.GetOrAddAsync(_storeKey, LoadGraphicSettingsAsync, BaseCacheExpiry, async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));
   }

   #endregion
}
