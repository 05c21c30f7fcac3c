using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.DataViews.Application;

/// <summary>
/// Grid row of an user: the entity's own fields, copied from it.
/// </summary>
public class UserDataView : User2
{
    public UserDataView()
    {
    }

    public UserDataView(User2 entity)
    {
        entity.CopyTo(this);
    }
}
