/*
 * Holds the current company's document rules as cached shared state under "document-rules",
 * loading them through the document rule RPC when the cache is empty. Single-rule reads fall back
 * to the RPC on a cache miss or a forced reload. Saves and deletes reach the server before the
 * local state changes.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Spa.Rpc.Docs.DocumentRules;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Docs;

public class DocumentRulesSharedStateService : EntitySharedStateServiceBase<DocumentRule2>
{

    private readonly IApplicationContextProvider _applicationContextProvider;
    private readonly IDocumentRuleRpc _documentRuleRpc;

    public DocumentRulesSharedStateService(IApplicationContextProvider applicationContextProvider,
                                           ICacheService cache,
                                           IDocumentRuleRpc documentRuleRpc,
                                           ILogger<DocumentRulesSharedStateService> logger,
                                           ISharedStateRegistryService sharedStateRegistryService)
        : base("document-rules", cache, logger, sharedStateRegistryService)
    {
        _applicationContextProvider = applicationContextProvider;
        _documentRuleRpc = documentRuleRpc;
    }

    public override async Task<IReadOnlyList<DocumentRule2>> GetEntitiesAsync()
    {
        // Returns a read-only view of the cached list, loading it first if needed.
        return (await GetOrLoadCachedEntitiesAsync()).AsReadOnly();
    }

    public override async Task<DocumentRule2?> GetEntityAsync(long id, bool forceReload)
    {
        var documentRules = await GetOrLoadCachedEntitiesAsync();
        DocumentRule2? documentRule = null;
        // With forceReload set, the cached list is skipped and the rule always comes from the RPC;
        // a null result leaves the state unchanged.
        if (!forceReload)
        {
            documentRule = documentRules.Where(o => o.Id == id).FirstOrDefault();
        }
        if (documentRule == null)
        {
            documentRule = await _documentRuleRpc.GetDocumentRuleAsync(id);
            if (documentRule != null)
            {
                await SetEntityAsync(documentRule, false);
            }
        }
        return documentRule;
    }

    public override async Task DeleteEntityAsync(long id)
    {
        await _documentRuleRpc.DeleteDocumentRuleAsync(id);
        // This runs only after the server delete succeeds, so a failed call keeps the rule
        // locally.
        await RemoveEntityAsync(id);
    }

    public override async Task<DocumentRule2> SaveEntityAsync(DocumentRule2 entity)
    {
        // Captured before saving because entity is replaced by the RPC result; SetEntityAsync
        // receives this earlier value.
        var isNew = entity.IsNew();
        entity = await _documentRuleRpc.SaveDocumentRuleAsync(entity);
        await SetEntityAsync(entity, isNew);
        return entity;
    }

    private async Task<List<DocumentRule2>> LoadDocumentRulesAsync()
    {
        if (_applicationContextProvider.IsAuthenticated)
        {
            // Only the authenticated user's company rules are requested; otherwise an empty list
            // is returned.
            return (await _documentRuleRpc.GetDocumentRulesAsync(_applicationContextProvider.IdCompany)).ToList();
        }
        return new List<DocumentRule2>();
    }

    private Task<List<DocumentRule2>> GetOrLoadCachedEntitiesAsync()
    {
        // Cached under the base class's StoreKey with BaseCacheExpiry; the last argument notifies
        // listeners of a state change.
        return Cache.GetOrAddAsync(StoreKey,
                                   LoadDocumentRulesAsync,
                                   BaseCacheExpiry,
                                   async () =>
                                   {
                                       await NotifyStateChangedAsync(new StateChangedEventArgs());
                                   });
    }
}
