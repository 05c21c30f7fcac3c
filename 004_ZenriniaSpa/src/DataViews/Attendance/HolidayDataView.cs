/*
 * Wraps a holiday entity as a grid row, labelling its employee category through a static map
 * shared by all rows and its mobile-holiday value as an enum label.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Attendance;

/// <summary>
/// Grid row of a holiday: the entity's own fields, copied from it.
/// </summary>
public class HolidayDataView : Holiday2
{
    public HolidayDataView()
    {
    }

    public HolidayDataView(Holiday2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> EmployeeCategoriesLabels { get; set; } = new();

    /// <summary>
    /// With no category, key 0 is looked up, and the fallback, the null's ToString, is empty.
    /// </summary>
    [LabelFor(nameof(IdEmployeeCategory))]
    public string EmployeeCategoryLabel => EmployeeCategoriesLabels.GetValueOrDefault(IdEmployeeCategory ?? 0, IdEmployeeCategory.ToString());

    [LabelFor(nameof(MobileHoliday))]
    public string MobileHolidayLabel => MobileHoliday.GetEnumLabel();
}
