/*
 * Shows the value with exactly two decimals using the current culture's separator, so 3.456
 * becomes "3.46" and 5 becomes "5.00".
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Grid;

public class DecimalGridCell : ComponentBase
{
    [Parameter]
    public decimal Value { get; set; }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
__builder.AddContent(0, Value.ToString("0.00"));
    }
}
