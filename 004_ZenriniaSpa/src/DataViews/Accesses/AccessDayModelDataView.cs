using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.DataViews.Accesses;

/// <summary>
/// Grid row of an access day model: the entity's own fields, copied from it.
/// </summary>
public class AccessDayModelDataView : AccessDayModel2
{
    public AccessDayModelDataView()
    {
    }

    public AccessDayModelDataView(AccessDayModel2 entity)
    {
        entity.CopyTo(this);
    }
}
