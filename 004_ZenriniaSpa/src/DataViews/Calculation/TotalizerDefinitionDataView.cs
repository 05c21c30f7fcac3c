using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.DataViews.Calculation;

/// <summary>
/// Grid row of a totalizer definition: the entity's own fields, copied from it.
/// </summary>
public class TotalizerDefinitionDataView : TotalizerDefinition2
{
    public TotalizerDefinitionDataView()
    {
    }

    public TotalizerDefinitionDataView(TotalizerDefinition2 entity)
    {
        entity.CopyTo(this);
    }
}
