using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of an absence proof: the entity's own fields, copied from it, and the labels the grid shows in place
/// of the employee and voice ids and the proof type.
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

    [LabelFor(nameof(IdEmployee))]
    public string EmployeeLabel => EmployeesLabels.GetValueOrDefault(IdEmployee, IdEmployee.ToString());

    [LabelFor(nameof(IdVoice))]
    public string VoiceLabel => BaseVoicesLabels.GetValueOrDefault(IdVoice, IdVoice.ToString());

    [LabelFor(nameof(ProofType))]
    public string ProofTypeLabel => ProofType.GetEnumLabel();
}
