/*
 * Blazor component that receives one day's display data, including its uncovered shifts text and
 * count, as a parameter.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts;

public record DayCellInfo(string Label, bool IsSunday, bool IsHoliday, string UncoveredShifts,
    int UncoveredShiftsCount);

public partial class DayCell : ComponentBase
{
    /// <summary>
    /// The default keeps Data non-null when no value is supplied, though UncoveredShifts is null in
    /// it.
    /// </summary>
    [Parameter] 
    public DayCellInfo Data { get; set; } = new(string.Empty, false, false, null, 0);
}
