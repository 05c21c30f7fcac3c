using Gallerio.Zenrinia.Data;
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

    /// <summary>
    /// The days the item applies to, for example "On monday, On holiday".
    /// </summary>
    public string DaysFlags => string.Join(", ", new[]
        {
            (OnMonday, DataStrings.TmcAccessWeekModelItems_OnMonday), (OnTuesday, DataStrings.TmcAccessWeekModelItems_OnTuesday),
            (OnWednesday, DataStrings.TmcAccessWeekModelItems_OnWednesday), (OnThursday, DataStrings.TmcAccessWeekModelItems_OnThursday),
            (OnFriday, DataStrings.TmcAccessWeekModelItems_OnFriday), (OnSaturday, DataStrings.TmcAccessWeekModelItems_OnSaturday),
            (OnSunday, DataStrings.TmcAccessWeekModelItems_OnSunday), (OnHoliday, DataStrings.TmcAccessWeekModelItems_OnHoliday)
        }.Where(o => o.Item1).Select(o => o.Item2));

    /// <summary>
    /// A new entity holding the row's values.
    /// </summary>
    public TmcAccessWeekModelItem GetSourceUpdated()
    {
        var entity = new TmcAccessWeekModelItem();
        CopyTo(entity);
        return entity;
    }
}
