using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.DataViews.JobsAndExpenses;

/// <summary>
/// Grid row of an expense causal: the entity's own fields, copied from it.
/// </summary>
public class ExpenseCausalDataView : ExpenseCausal2
{
    public ExpenseCausalDataView()
    {
    }

    public ExpenseCausalDataView(ExpenseCausal2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> BaseVoicesLabels { get; set; } = new();
}
