using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Controls;

/// <summary>
/// Drop-down of the twelve months, named in the current culture; the value is the month number
/// (1 to 12).
/// </summary>
public class MonthDropDownList : ComponentBase
{
    [Parameter] public string Id { get; set; } = string.Empty;

    [Parameter] public string Label { get; set; } = string.Empty;

    [Parameter] public string CssClass { get; set; } = string.Empty;

    [Parameter] public Expression<Func<int>>? Validate { get; set; }

    [Parameter] public int MonthValue { get; set; }

    [Parameter] public EventCallback<int> MonthValueChanged { get; set; }

    private static IEnumerable<IntValueLabel> Months =>
        Enumerable.Range(1, 12)
            .Select(month => new IntValueLabel(month, UtilFormat.ToUpperFirst(CultureInfo.CurrentUICulture.DateTimeFormat.GetMonthName(month))))
            .ToArray();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsDropDownList<IntValueLabel, int>>(0);
        builder.AddAttribute(1, "Id", Id);
        builder.AddAttribute(2, "Label", Label);
        builder.AddAttribute(3, "CssClass", CssClass);
        builder.AddAttribute(4, "Items", Months);
        builder.AddAttribute(5, "Validate", Validate);
        builder.AddAttribute(6, "Value", MonthValue);
        // The owner's callback itself, so the owner renders this list again with the new value (a callback of this
        // list's own would render it first with the old value, which the list would take back).
        builder.AddAttribute(7, "ValueChanged", MonthValueChanged);
        builder.CloseComponent();
    }
}
