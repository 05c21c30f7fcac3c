using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.DataViews.JobsAndExpenses;

/// <summary>
/// Grid row of a customer: the entity's own fields, copied from it.
/// </summary>
public class CustomerDataView : Customer2
{
    public CustomerDataView()
    {
    }

    public CustomerDataView(Customer2 entity)
    {
        entity.CopyTo(this);
    }
}
