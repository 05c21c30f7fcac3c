/*
 * Supplies the document rules grid with its data by plugging the document rules shared state
 * service into the generic shared-state grid view model.
 */
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Spa.DataViews.Docs;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Docs;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentRules;

public class DocumentRulesComponentViewModel : BaseSharedStateGridViewModel<DocumentRuleDataView, DocumentRule2>
{
    #region Constructores

    public DocumentRulesComponentViewModel(IAppCommonsService appCommonsService, DocumentRulesSharedStateService documentRulesState)
        : base(appCommonsService, documentRulesState)
    {
    }

    #endregion
}
