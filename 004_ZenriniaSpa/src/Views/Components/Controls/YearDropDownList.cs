using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Controls;

/// <summary>
/// Drop-down of the years the application shows, from the year of
/// <see cref="StaticSettings.DefaultMinimumDate"/> to <see cref="StaticSettings.DefaultMaximumYear"/>.
/// </summary>
public class YearDropDownList : ComponentBase
{
    [Parameter] public string Id { get; set; } = string.Empty;

    [Parameter] public string Label { get; set; } = string.Empty;

    [Parameter] public string CssClass { get; set; } = string.Empty;

    [Parameter] public Expression<Func<int>>? Validate { get; set; }

    [Parameter] public int YearValue { get; set; }

    [Parameter] public EventCallback<int> YearValueChanged { get; set; }

    private static IEnumerable<IntValueLabel> Years
    {
        get
        {
            var firstYear = StaticSettings.DefaultMinimumDate.Year;
            return Enumerable.Range(firstYear, StaticSettings.DefaultMaximumYear - firstYear + 1)
                .Select(year => new IntValueLabel(year, year.ToString()))
                .ToArray();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsDropDownList<IntValueLabel, int>>(0);
        builder.AddAttribute(1, "Id", Id);
        builder.AddAttribute(2, "Label", Label);
        builder.AddAttribute(3, "CssClass", CssClass);
        builder.AddAttribute(4, "Items", Years);
        builder.AddAttribute(5, "Validate", Validate);
        builder.AddAttribute(6, "Value", YearValue);
        // The owner's callback itself, so the owner renders this list again with the new value (a callback of this
        // list's own would render it first with the old value, which the list would take back).
        builder.AddAttribute(7, "ValueChanged", YearValueChanged);
        builder.CloseComponent();
    }
}
