using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.HR;

/// <summary>
/// Grid row of a company asset: the entity's own fields, copied from it.
/// </summary>
public class CompanyAssetDataView : CompanyAsset2
{
    public CompanyAssetDataView()
    {
    }

    public CompanyAssetDataView(CompanyAsset2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    [LabelFor(nameof(IdAssignedEmployee))]
    public string AssignedEmployeeLabel => EmployeesLabels.GetValueOrDefault(IdAssignedEmployee ?? 0, IdAssignedEmployee.ToString());
}
