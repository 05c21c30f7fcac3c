using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Controls;

/// <summary>
/// A list of items drawn with a template; a click selects an item and reports it through
/// SelectedItemChanged.
/// </summary>
public partial class SelectableList<TItem> : ComponentBase
{
    [Parameter]
    public IEnumerable<TItem> Items { get; set; } = Enumerable.Empty<TItem>();

    [Parameter]
    public TItem? SelectedItem { get; set; }

    [Parameter]
    public EventCallback<TItem> SelectedItemChanged { get; set; }

    [Parameter]
    public RenderFragment<TItem>? ItemTemplate { get; set; }

    private string GetItemCssClass(TItem item)
    {
        return EqualityComparer<TItem>.Default.Equals(item, SelectedItem)
            ? "as-selectable-list__item as-selectable-list__item--selected"
            : "as-selectable-list__item";
    }

    private async Task HandleItemClicked(TItem item)
    {
        SelectedItem = item;
        await SelectedItemChanged.InvokeAsync(item);
    }
}
