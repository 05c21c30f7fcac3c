/*
 * Holds the current company's document categories as cached shared state, keyed
 * "document-categories", and sends every load, fetch, save and delete through the document
 * category RPC. Reads go through GetOrLoadCachedEntitiesAsync, which fills the cache from the RPC
 * when it is empty. Writes call the RPC first and then update the state through the base class
 * helpers.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Spa.Rpc.Docs.DocumentCategories;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Docs;

public class DocumentCategoriesSharedStateService : EntitySharedStateServiceBase<DocumentCategory2>
{

    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IDocumentCategoryRpc _documentCategoryRpc;

    public DocumentCategoriesSharedStateService(IApplicationContextProvider applicationContextProvider,
                                                ICacheService cache,
                                                IDocumentCategoryRpc documentCategoryRpc,
                                                ILogger<DocumentCategoriesSharedStateService> logger,
                                                ISharedStateRegistryService sharedStateRegistryService)
        : base("document-categories", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _documentCategoryRpc = documentCategoryRpc;
    }

    public override async Task<IReadOnlyList<DocumentCategory2>> GetEntitiesAsync()
    {
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    /// <summary>
    /// Example: if id 5 is in the cached list and forceReload is false, it is returned with no RPC
    /// call. If forceReload is true or id 5 is absent, it is fetched by RPC and, if found, stored
    /// in the state.
    /// </summary>
    public override async Task<DocumentCategory2?> GetEntityAsync(long id, bool forceReload)
    {
        // The list is loaded even when forceReload is true, so the cache is still filled.
        var documentCategories = await GetOrLoadCachedEntitiesAsync();
        DocumentCategory2? documentCategory = null;
        if (!forceReload)
        {
            documentCategory = documentCategories.Where(o => o.Id == id).FirstOrDefault();
        }
        if (documentCategory == null)
        {
            documentCategory = await _documentCategoryRpc.GetDocumentCategoryAsync(id);
            if (documentCategory != null)
            {
                await SetEntityAsync(documentCategory, false);
            }
        }
        return documentCategory;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        // If the server delete throws, the local entry is kept.
        await _documentCategoryRpc.DeleteDocumentCategoryAsync(id);
        await RemoveEntityAsync(id);
    }

    public override async Task<DocumentCategory2> SaveEntityAsync(DocumentCategory2 entity)
    {
        // This is read before the RPC call, because entity is then replaced by what the RPC
        // returns.
        var isNew = entity.IsNew();
        entity = await _documentCategoryRpc.SaveDocumentCategoryAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<DocumentCategory2>> LoadDocumentCategoriesAsync()
    {
        // Without authentication no RPC is made and an empty list is returned.
        if (_applicationContextProvider.IsAuthenticated)
        {
            return (await _documentCategoryRpc.GetDocumentCategoriesAsync(_applicationContextProvider.IdCompany)).ToList();
        }
        return new List<DocumentCategory2>();
    }

    private Task<List<DocumentCategory2>> GetOrLoadCachedEntitiesAsync()
    {
        return Cache.GetOrAddAsync(StoreKey,
                                   LoadDocumentCategoriesAsync,
                                   BaseCacheExpiry,
                                   async () =>
                                   {
                                       // Raises a state-changed notification; the cache service
                                       // decides when this callback is invoked.
                                       await NotifyStateChangedAsync(new StateChangedEventArgs());
                                   });
    }
}
