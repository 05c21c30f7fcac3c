using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of a protection device: the entity's own fields, copied from it.
/// </summary>
public class ProtectionDeviceDataView : ProtectionDevice2
{
    public ProtectionDeviceDataView()
    {
    }

    public ProtectionDeviceDataView(ProtectionDevice2 entity)
    {
        entity.CopyTo(this);
    }
}
