using Gallerio.Zenrinia.DomainModel.AccessesTmc;

namespace Zenrinia.Spa.DataViews.AccessesTmc;

/// <summary>
/// Grid row of a tmc access week model item: the entity's own fields, copied from it.
/// </summary>
public class TmcAccessWeekModelItemDataView : TmcAccessWeekModelItem
{
    public TmcAccessWeekModelItemDataView()
    {
    }

    public TmcAccessWeekModelItemDataView(TmcAccessWeekModelItem entity)
    {
        entity.CopyTo(this);
    }
}
