using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.DataViews.Accesses;

/// <summary>
/// Grid row of an access configuration: the entity's own fields, copied from it.
/// </summary>
public class AccessConfigurationDataView : AccessConfiguration2
{
    public AccessConfigurationDataView()
    {
    }

    public AccessConfigurationDataView(AccessConfiguration2 entity)
    {
        entity.CopyTo(this);
    }
}
