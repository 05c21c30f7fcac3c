using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.DataViews.Application;

/// <summary>
/// Grid row of an user notification: the entity's own fields, copied from it.
/// </summary>
public class UserMessageDataView : UserNotification
{
    public UserMessageDataView()
    {
    }

    public UserMessageDataView(UserNotification entity)
    {
        entity.CopyTo(this);
    }
}
