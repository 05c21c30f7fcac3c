using Gallerio.Zenrinia.DomainModel.Docs;

namespace Zenrinia.Spa.DataViews.Docs;

/// <summary>
/// Grid row of a document category: the entity's own fields, copied from it.
/// </summary>
public class DocumentCategoryDataView : DocumentCategory2
{
    public DocumentCategoryDataView()
    {
    }

    public DocumentCategoryDataView(DocumentCategory2 entity)
    {
        entity.CopyTo(this);
    }
}
