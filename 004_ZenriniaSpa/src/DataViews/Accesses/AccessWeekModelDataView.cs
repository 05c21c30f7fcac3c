using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.DataViews.Accesses;

/// <summary>
/// Grid row of an access week model: the entity's own fields, copied from it.
/// </summary>
public class AccessWeekModelDataView : AccessWeekModel2
{
    public AccessWeekModelDataView()
    {
    }

    public AccessWeekModelDataView(AccessWeekModel2 entity)
    {
        entity.CopyTo(this);
    }
}
