using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of a contract type: the entity's own fields, copied from it.
/// </summary>
public class ContractTypeDataView : ContractType2
{
    public ContractTypeDataView()
    {
    }

    public ContractTypeDataView(ContractType2 entity)
    {
        entity.CopyTo(this);
    }
}
