using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application.Data;

namespace Zenrinia.Spa.State.Application;

/// <summary>
/// The attachment categories of the current companies group, loaded on request and kept until the
/// companies group changes.
/// </summary>
public class AttachmentCategoriesStateService : StateService<AttachmentCategoriesStateService, AttachmentCategoriesStateData> {
   private readonly IApplicationContextProvider _applicationContextProvider;
   private readonly IAttachmentCategoryRpc _attachmentCategoryRpc;

   public AttachmentCategoriesStateService(ILogger<AttachmentCategoriesStateService> logger,
      IApplicationContextProvider applicationContextProvider, IAttachmentCategoryRpc attachmentCategoryRpc) : base(logger) {
      _applicationContextProvider = applicationContextProvider;
      _attachmentCategoryRpc = attachmentCategoryRpc;
   }

   protected override AttachmentCategoriesStateData CreateDefaultState() {
      return new AttachmentCategoriesStateData(0, new());
   }

   /// <summary>
   /// Loads the categories unless those of the current companies group are already loaded.
   /// </summary>
   public async Task LoadAttachmentCategoriesAsync() {
      var idCompaniesGroup = _applicationContextProvider.IdCompaniesGroup;
      if (State.IdCompaniesGroup == idCompaniesGroup && State.AttachmentCategories.Count > 0)
         return;

      var categories = await _attachmentCategoryRpc.GetAttachmentCategoriesAsync(idCompaniesGroup);
      State = new AttachmentCategoriesStateData(idCompaniesGroup, categories.ToDictionary(o => o.Id));
      NotifyStateChanged();
   }
}
