// Stand-in for TelerikContextMenu of Telerik UI for Blazor: a menu of the Data items that ShowAsync opens at a point of
// the page; clicking an item raises OnClick with it and closes the menu, an item with children opens its submenu, a
// click outside closes it.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Extensions;
using System.Collections;

namespace Telerik.Blazor.Components;

public class TelerikContextMenu<TItem> : ComponentBase
{
    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public string TextField { get; set; } = "Text";
    [Parameter] public string IconField { get; set; } = "Icon";
    [Parameter] public string ImageUrlField { get; set; } = "ImageUrl";
    [Parameter] public string SeparatorField { get; set; } = "Separator";
    [Parameter] public string DisabledField { get; set; } = "Disabled";
    /// <summary>
    /// In this stub submenus always come from each item's Items property, and there is no
    /// ItemsField parameter. Telerik has an ItemsField parameter that names that property, with
    /// Items as its default.
    /// </summary>
    [Parameter] public string HasChildrenField { get; set; } = "HasChildren";
    [Parameter] public string? Class { get; set; }
    [Parameter] public EventCallback<TItem> OnClick { get; set; }

    /// <summary>The items read their submenu from this field.</summary>
    private const string ItemsField = "Items";

    private bool _visible;
    private double _x;
    private double _y;
    private readonly List<object> _openPath = new();

    /// <summary>Opens the menu with its top left corner at the given page point (client coordinates).</summary>
    public Task ShowAsync(double x, double y)
    {
        _x = x;
        _y = y;
        _visible = true;
        _openPath.Clear();
        return InvokeAsync(StateHasChanged);
    }

    public Task HideAsync()
    {
        _visible = false;
        _openPath.Clear();
        return InvokeAsync(StateHasChanged);
    }

    private async Task ClickAsync(TItem item, int level, bool hasChildren)
    {
        if (FieldAccess.GetValue<bool>(item, DisabledField)) return;
        if (hasChildren)
        {
            // Opens this item's submenu, closing any deeper one.
            if (_openPath.Count > level) _openPath.RemoveRange(level, _openPath.Count - level);
            _openPath.Add(item!);
            return;
        }
        _visible = false;
        _openPath.Clear();
        await OnClick.InvokeAsync(item);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!_visible) return;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "k-popup-closer");
        builder.AddAttribute(2, "style", "position:fixed;inset:0;z-index:20000;");
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create(this, HideAsync));
        builder.AddAttribute(4, "oncontextmenu", EventCallback.Factory.Create(this, HideAsync));
        builder.AddEventPreventDefaultAttribute(5, "oncontextmenu", true);
        builder.CloseElement();
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", $"k-context-menu-popup {Class}".Trim());
        builder.AddAttribute(8, "style", FormattableString.Invariant($"position:fixed;left:{_x}px;top:{_y}px;z-index:20001;"));
        builder.OpenRegion(9);
        RenderMenu(builder, Data, 0);
        builder.CloseRegion();
        builder.CloseElement();
    }

    private void RenderMenu(RenderTreeBuilder builder, IEnumerable<TItem>? items, int level)
    {
        builder.OpenElement(0, "ul");
        builder.AddAttribute(1, "class", "k-context-menu k-menu-group");
        builder.AddAttribute(2, "role", "menu");
        builder.AddAttribute(3, "style", "list-style:none;margin:0;padding:2px 0;background:#fff;border:1px solid #ccc;box-shadow:0 2px 6px rgba(0,0,0,.2);min-width:10em;");
        foreach (var item in items ?? Enumerable.Empty<TItem>())
        {
            if (FieldAccess.GetValue<bool>(item, SeparatorField))
            {
                builder.OpenElement(4, "li");
                builder.AddAttribute(5, "class", "k-separator");
                builder.AddAttribute(6, "role", "separator");
                builder.AddAttribute(7, "style", "border-top:1px solid #ddd;margin:2px 0;");
                builder.CloseElement();
                continue;
            }
            var children = (FieldAccess.GetValue(item, ItemsField) as IEnumerable)?.OfType<TItem>().ToList() ?? new List<TItem>();
            var hasChildren = children.Count > 0 || FieldAccess.GetValue<bool>(item, HasChildrenField);
            var disabled = FieldAccess.GetValue<bool>(item, DisabledField);
            var open = _openPath.Count > level && Equals(_openPath[level], item);
            var imageUrl = FieldAccess.GetText(item, ImageUrlField);
            builder.OpenElement(8, "li");
            builder.AddAttribute(9, "class", $"k-item k-menu-item{(disabled ? " k-disabled" : "")}");
            builder.AddAttribute(10, "role", "menuitem");
            builder.AddAttribute(11, "style", "position:relative;");
            builder.OpenElement(12, "span");
            builder.AddAttribute(13, "class", "k-link k-menu-link");
            builder.AddAttribute(14, "style", $"display:flex;gap:.4em;align-items:center;padding:3px 10px;cursor:{(disabled ? "default;opacity:.5" : "pointer")};");
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create(this, () => ClickAsync(item, level, hasChildren)));
            if (!string.IsNullOrEmpty(imageUrl))
            {
                builder.OpenElement(16, "img");
                builder.AddAttribute(17, "src", imageUrl);
                builder.AddAttribute(18, "class", "k-image");
                builder.AddAttribute(19, "alt", "");
                builder.CloseElement();
            }
            builder.OpenRegion(20);
            IconMarkup.Render(builder, FieldAccess.GetText(item, IconField), null);
            builder.CloseRegion();
            builder.AddContent(21, FieldAccess.GetText(item, TextField));
            if (hasChildren) builder.AddMarkupContent(22, "<span class=\"k-menu-expand-arrow\" style=\"margin-left:auto\">&#9656;</span>");
            builder.CloseElement();
            if (open)
            {
                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "style", "position:absolute;left:100%;top:0;");
                builder.OpenRegion(25);
                RenderMenu(builder, children, level + 1);
                builder.CloseRegion();
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
