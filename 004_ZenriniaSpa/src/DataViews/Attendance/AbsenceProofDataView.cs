using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of an absence proof: the entity's own fields, copied from it.
/// </summary>
public class AbsenceProofDataView : AbsenceProof2
{
    public AbsenceProofDataView()
    {
    }

    public AbsenceProofDataView(AbsenceProof2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> BaseVoicesLabels { get; set; } = new();

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();
}
