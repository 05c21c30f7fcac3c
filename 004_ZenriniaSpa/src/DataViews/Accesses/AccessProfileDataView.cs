using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.DataViews.Accesses;

/// <summary>
/// Grid row of an access profile: the entity's own fields, copied from it.
/// </summary>
public class AccessProfileDataView : AccessProfile2
{
    public AccessProfileDataView()
    {
    }

    public AccessProfileDataView(AccessProfile2 entity)
    {
        entity.CopyTo(this);
    }
}
