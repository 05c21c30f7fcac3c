using Gallerio.Zenrinia.DomainModel.Docs;

namespace Zenrinia.Spa.DataViews.Docs;

/// <summary>
/// Grid row of a document rule: the entity's own fields, copied from it.
/// </summary>
public class DocumentRuleDataView : DocumentRule2
{
    public DocumentRuleDataView()
    {
    }

    public DocumentRuleDataView(DocumentRule2 entity)
    {
        entity.CopyTo(this);
    }
}
