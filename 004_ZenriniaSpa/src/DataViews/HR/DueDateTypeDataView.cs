using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of a due date type: the entity's own fields, copied from it.
/// </summary>
public class DueDateTypeDataView : DueDateType
{
    public DueDateTypeDataView()
    {
    }

    public DueDateTypeDataView(DueDateType entity)
    {
        entity.CopyTo(this);
    }
}
