/*
 * Shows a duration as hours and minutes through the Format_ShortTimeFormat resource. TimeMinutes
 * is used when positive; otherwise Time is used.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Grid;

public class TimeGridCell : ComponentBase
{
    [Parameter]
    public TimeSpan Time { get; set; }

    [Parameter]
    public int TimeMinutes { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
// For example, 135 minutes gives TotalHours 2.25 cast to 2 and Minutes 15. Hours past a day are
// kept, so 1500 gives 25 and 0. If both values are zero or negative, nothing renders.
if (TimeMinutes > 0)
{
var ts = TimeSpan.FromMinutes(TimeMinutes);
__builder.AddContent(0, string.Format(Spa.Resources.AppStrings.Format_ShortTimeFormat, (int)ts.TotalHours, ts.Minutes));
}
else if (Time.TotalMinutes > 0)
{
__builder.AddContent(1, string.Format(Spa.Resources.AppStrings.Format_ShortTimeFormat, (int)Time.TotalHours, Time.Minutes));
}
    }
}
