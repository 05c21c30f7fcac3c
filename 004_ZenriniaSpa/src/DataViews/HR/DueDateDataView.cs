using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of a due date: the entity's own fields, copied from it.
/// </summary>
public class DueDateDataView : DueDate
{
    public DueDateDataView()
    {
    }

    public DueDateDataView(DueDate entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> DueDateTypeLabels { get; set; } = new();

    [LabelFor(nameof(IdDueDateType))]
    public string DueDateTypeLabel => DueDateTypeLabels.GetValueOrDefault(IdDueDateType ?? 0, IdDueDateType.ToString());
}
