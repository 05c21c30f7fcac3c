using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of a sanitary attribute: the entity's own fields, copied from it.
/// </summary>
public class SanitaryAttributeDataView : SanitaryAttribute2
{
    public SanitaryAttributeDataView()
    {
    }

    public SanitaryAttributeDataView(SanitaryAttribute2 entity)
    {
        entity.CopyTo(this);
    }
}
