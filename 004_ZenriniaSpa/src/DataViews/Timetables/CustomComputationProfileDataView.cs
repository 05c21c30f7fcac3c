using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.DataViews.Timetables;

/// <summary>
/// Grid row of a custom computation profile: the entity's own fields, copied from it.
/// </summary>
public class CustomComputationProfileDataView : CustomComputationProfile
{
    public CustomComputationProfileDataView()
    {
    }

    public CustomComputationProfileDataView(CustomComputationProfile entity)
    {
        entity.CopyTo(this);
    }
}
