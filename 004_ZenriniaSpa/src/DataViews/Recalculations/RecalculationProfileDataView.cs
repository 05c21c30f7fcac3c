using Gallerio.Zenrinia.DomainModel.Recalculations;

namespace Zenrinia.Spa.DataViews.Recalculations;

/// <summary>
/// Grid row of a recalculation profile: the entity's own fields, copied from it.
/// </summary>
public class RecalculationProfileDataView : RecalculationProfile2
{
    public RecalculationProfileDataView()
    {
    }

    public RecalculationProfileDataView(RecalculationProfile2 entity)
    {
        entity.CopyTo(this);
    }
}
