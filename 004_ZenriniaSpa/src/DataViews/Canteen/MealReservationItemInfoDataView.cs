using Gallerio.Zenrinia.Dto.Canteen;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Canteen;

/// <summary>
/// Grid row of a meal reservation item: the item's own fields, copied from it.
/// </summary>
public class MealReservationItemInfoDataView : MealReservationItemInfo
{
    public MealReservationItemInfoDataView()
    {
    }

    public MealReservationItemInfoDataView(MealReservationItemInfo item)
    {
        UtilReflection.ShallowCopy(item, this);
    }

    public static Dictionary<long, string> EmployeesLabels { get; set; } = new();

    public static Dictionary<long, string> MealCategoriesLabels { get; set; } = new();

    public static Dictionary<long, string> MealVoicesLabels { get; set; } = new();

    /// <summary>
    /// Date, then the employee's label (its id when unknown) and the guest name, as MealReservation2
    /// describes itself.
    /// </summary>
    public string GetEntityDescription()
    {
        var employee = IdEmployee.HasValue ? EmployeesLabels.GetValueOrDefault(IdEmployee.Value, IdEmployee.Value.ToString()) : string.Empty;
        return $"{ReservationDate:d} - {employee} {GuestName}".Trim();
    }

    [LabelFor(nameof(IdEmployee))]
    public string EmployeeLabel => EmployeesLabels.GetValueOrDefault(IdEmployee ?? 0, IdEmployee.ToString());

    [LabelFor(nameof(IdMealCategory))]
    public string MealCategoryLabel => MealCategoriesLabels.GetValueOrDefault(IdMealCategory, IdMealCategory.ToString());

    [LabelFor(nameof(IdMealVoice))]
    public string MealVoiceLabel => MealVoicesLabels.GetValueOrDefault(IdMealVoice, IdMealVoice.ToString());
}
