using Gallerio.Zenrinia.DomainModel.AccessesTmc;

namespace Zenrinia.Spa.DataViews.AccessesTmc;

/// <summary>
/// Grid row of a tmc access week model: the entity's own fields, copied from it.
/// </summary>
public class TmcAccessWeekModelDataView : TmcAccessWeekModel
{
    public TmcAccessWeekModelDataView()
    {
    }

    public TmcAccessWeekModelDataView(TmcAccessWeekModel entity)
    {
        entity.CopyTo(this);
    }
}
