/*
 * Displays a date in the current culture and omits the time when it is exactly midnight. It
 * renders nothing for dates that UtilDateTime reports as empty.
 */
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Grid;

public class DateTimeGridCell : ComponentBase
{
    [Parameter]
    public DateTime Value { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (UtilDateTime.IsEmptyDate(Value) == false)
        {
// For example, a midnight value shows the short date only, while 14:30 uses "g", the short date
// plus the short time.
if (Value.TimeOfDay == TimeSpan.Zero)
{
__builder.AddContent(0, Value.ToShortDateString());
}
else
{
__builder.AddContent(1, Value.ToString("g"));
}
        }
    }
}
