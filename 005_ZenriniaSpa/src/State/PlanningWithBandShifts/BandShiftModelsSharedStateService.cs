/*
 * Keeps the current company's band shift models in a cached shared list and sends reads, saves and
 * deletes through the remote model service. Both read methods start from the list filled on demand
 * by the private helper. Writes call the remote service first and then update the shared state
 * through the base class, so a remote call that throws leaves the state as it was.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftModel;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.PlanningWithBandShifts
{
    public class BandShiftModelsSharedStateService : EntitySharedStateServiceBase<BandShiftModel2>
    {
        private readonly IApplicationContextProvider _applicationContextProvider;
        private readonly IBandShiftModelRpc _bandShiftModelRpc;

        public BandShiftModelsSharedStateService(
            IApplicationContextProvider applicationContextProvider, 
            ICacheService cache, 
            IBandShiftModelRpc bandShiftModelRpc, 
            ILogger<BandShiftModelsSharedStateService> logger, 
            ISharedStateRegistryService sharedStateRegistryService)

            : base("band-shift-models", cache, logger, sharedStateRegistryService)
        {
            _applicationContextProvider = applicationContextProvider;
            _bandShiftModelRpc = bandShiftModelRpc;
        }

        public override async Task<IReadOnlyList<BandShiftModel2>> GetEntitiesAsync()
        {
            var BandShiftModels = await GetOrLoadCachedBandShiftModelsAsync();
            // AsReadOnly returns a read-only wrapper over the list, not a copy.
            return BandShiftModels.AsReadOnly();
        }

        public override async Task<BandShiftModel2?> GetEntityAsync(long id, bool forceReload)
        {
            var BandShiftModels = await GetOrLoadCachedBandShiftModelsAsync();
            var BandShiftModel = default(BandShiftModel2);
            // The list is loaded even when forceReload is true; the flag only skips this lookup,
            // which sends the request to the remote fetch below.
            if (!forceReload)
            {
                BandShiftModel = BandShiftModels.Where(o => o.Id == id).FirstOrDefault();
            }
            if (BandShiftModel is null)
            {
                BandShiftModel = await _bandShiftModelRpc.GetBandShiftModelAsync(id);
            }
            if (BandShiftModel is not null)
            {
                // The model is written through SetEntityAsync whether it came from the list or
                // from the remote call. A null result is returned as is.
                await SetEntityAsync(BandShiftModel);
            }
            return BandShiftModel;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // RemoveEntityAsync runs only after the remote delete completes without throwing.
            await _bandShiftModelRpc.DeleteBandShiftModelAsync(id);
            await RemoveEntityAsync(id);
        }

        public override async Task<BandShiftModel2> SaveEntityAsync(BandShiftModel2 entity)
        {
            // isNew is read before entity is replaced by the model the remote save returns, then
            // passed to SetEntityAsync with that returned model.
            var isNew = entity.IsNew();
            entity = await _bandShiftModelRpc.SaveBandShiftModelAsync(entity);
            await SetEntityAsync(entity, isNew);
            return entity;
        }

        //HELPERS
        private async Task<List<BandShiftModel2>> LoadBandShiftModelsAsync()
        {
            // Used only as the loader passed to the cache below, after the company check.
            var BandShiftModels = await _bandShiftModelRpc.GetBandShiftModelsAsync(_applicationContextProvider.IdCompany);
            return BandShiftModels.ToList();
        }

        private Task<List<BandShiftModel2>> GetOrLoadCachedBandShiftModelsAsync()
        {
            // With no company value, an empty list is returned; no remote call is made and nothing
            // is cached.
            if (!_applicationContextProvider.IdCompanyValue.HasValue)
            {
                return Task.FromResult(new List<BandShiftModel2>());
            }
            // The cache call gets StoreKey, the loader, the base expiry and a callback that raises
            // a state-changed notification with empty event args. The task is returned unawaited.
            return Cache.GetOrAddAsync(StoreKey, LoadBandShiftModelsAsync, BaseCacheExpiry, async () =>
            {
                await NotifyStateChangedAsync(new StateChangedEventArgs());
            });
        }
    }
}
