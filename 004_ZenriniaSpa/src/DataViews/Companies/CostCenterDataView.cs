using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of a cost center: the entity's own fields, copied from it.
/// </summary>
public class CostCenterDataView : CostCenter2
{
    public CostCenterDataView()
    {
    }

    public CostCenterDataView(CostCenter2 entity)
    {
        entity.CopyTo(this);
    }
}
