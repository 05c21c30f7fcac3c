/*
 * Caches the current company's payment batches and wraps the payment batch RPC for reading one
 * batch with its items, saving a batch together with its items, and deleting. The list comes from
 * the cache under StoreKey and is loaded by LoadPaymentBatchesAsync for IdCompany. Single reads
 * always go to the RPC and store the returned batch, while saves and deletes call the RPC before
 * updating the store.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.HR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.HR.PaymentBatches;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.HR
{
	public class PaymentBatchesSharedStateService : EntitySharedStateServiceBase<PaymentBatch>
	{
		private readonly IPaymentBatchRpc _paymentBatchRpc;
		private readonly IApplicationContextProvider _applicationContextProvider;

		public PaymentBatchesSharedStateService(
			IApplicationContextProvider applicationContextProvider,
			ICacheService cache,
			IPaymentBatchRpc paymentBatchRpc,
			ILogger<PaymentBatchesSharedStateService> logger,
			ISharedStateRegistryService sharedStateRegistryService
		) : base("payment-batches", cache, logger, sharedStateRegistryService)
		{
			_applicationContextProvider = applicationContextProvider;
			_paymentBatchRpc = paymentBatchRpc;
		}

		public override async Task<IReadOnlyList<PaymentBatch>> GetEntitiesAsync()
		{
			var entities = await GetOrLoadCachedEntitiesAsync();
			return entities.AsReadOnly();
		}

		/// <summary>
		/// forceReload is not used: every call goes to the RPC through GetEntityWithItemsAsync and
		/// drops the items.
		/// </summary>
		public override async Task<PaymentBatch> GetEntityAsync(long id, bool forceReload)
			=> (await GetEntityWithItemsAsync(id)).Entity;

		public async Task<(PaymentBatch Entity, IEnumerable<PaymentBatchItem> Items)> GetEntityWithItemsAsync(long id)
		{
			// The RPC tuple is returned as is; its elements map by position to Entity and Items in
			// the return type.
			var result = await _paymentBatchRpc.GetPaymentBatchAsync(id);

			if (result.paymentBatch != null)
				await SetEntityAsync(result.paymentBatch);

			return result;
		}

		public override async Task DeleteEntityAsync(long id)
		{
			await _paymentBatchRpc.DeletePaymentBatchAsync(id);
			await RemoveEntityAsync(id);
		}

		/// <summary>
		/// Always throws, so callers must use the overload below that also takes the batch items.
		/// </summary>
		public override Task<PaymentBatch> SaveEntityAsync(PaymentBatch entity)
			=> throw new NotImplementedException("Use the implementation which accept PaymentBatchItems");

		public async Task<PaymentBatch> SaveEntityAsync(PaymentBatch entity, IEnumerable<PaymentBatchItem> items, IEnumerable<long>? idPaymentBatchItemsToDelete = null)
		{
			// Captured before the RPC call, which replaces entity with the saved object.
			bool isNew = entity.IsNew();

			// A null list of item ids to delete is sent as an empty sequence.
			entity = await _paymentBatchRpc.SavePaymentBatchAsync(entity, items, idPaymentBatchItemsToDelete ?? Enumerable.Empty<long>());
			await SetEntityAsync(entity, isNew);

			return entity;
		}
		#region Support

		private async Task<List<PaymentBatch>> LoadPaymentBatchesAsync()
		{
			// Unauthenticated callers get an empty list and no RPC call is made.
			if (_applicationContextProvider.IsAuthenticated)
				return (await _paymentBatchRpc.GetPaymentBatchesAsync(_applicationContextProvider.IdCompany)).ToList();
			else
				return new List<PaymentBatch>();
		}

		/// <summary>
		/// Uses the same StoreKey and expiry as the base class; the callback sends a default
		/// state-changed notification.
		/// </summary>
		private Task<List<PaymentBatch>> GetOrLoadCachedEntitiesAsync()
			=> Cache.GetOrAddAsync(
				key: StoreKey,
				addItemFactory: LoadPaymentBatchesAsync,
				expiry: BaseCacheExpiry,
				cacheUpdatedCallback: async () => await NotifyStateChangedAsync(new StateChangedEventArgs()));

		#endregion
	}
}
