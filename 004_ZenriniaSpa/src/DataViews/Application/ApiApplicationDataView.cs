using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.DataViews.Application;

/// <summary>
/// Grid row of an api application: the entity's own fields, copied from it.
/// </summary>
public class ApiApplicationDataView : ApiApplication2
{
    public ApiApplicationDataView()
    {
    }

    public ApiApplicationDataView(ApiApplication2 entity)
    {
        entity.CopyTo(this);
    }
}
