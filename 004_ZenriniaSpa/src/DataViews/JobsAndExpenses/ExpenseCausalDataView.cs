using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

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

    [LabelFor(nameof(IdBaseVoice))]
    public string BaseVoiceLabel => BaseVoicesLabels.GetValueOrDefault(IdBaseVoice ?? 0, IdBaseVoice.ToString());

    [LabelFor(nameof(CausalType))]
    public string CausalTypeLabel => CausalType.GetEnumLabel();
}
