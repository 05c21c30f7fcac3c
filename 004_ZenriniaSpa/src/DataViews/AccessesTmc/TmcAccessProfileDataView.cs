using Gallerio.Zenrinia.DomainModel.AccessesTmc;

namespace Zenrinia.Spa.DataViews.AccessesTmc;

/// <summary>
/// Grid row of a tmc access profile: the entity's own fields, copied from it.
/// </summary>
public class TmcAccessProfileDataView : TmcAccessProfile
{
    public TmcAccessProfileDataView()
    {
    }

    public TmcAccessProfileDataView(TmcAccessProfile entity)
    {
        entity.CopyTo(this);
    }
}
