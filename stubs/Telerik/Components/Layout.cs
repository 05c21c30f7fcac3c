// Stand-in for TelerikTabStrip/TabStripTab, TelerikSplitter/SplitterPane and TelerikPanelBar of Telerik UI for
// Blazor: tab headers that switch the shown tab, panes laid side by side or one above the other, and a panel bar of
// expandable groups built from flat data (Id, ParentId, HasChildren, Text, Icon, IconClass, Disabled).
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components.TreeView;
using Telerik.Blazor.Extensions;

namespace Telerik.Blazor.Components;

public class TelerikTabStrip : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public string? Class { get; set; }
    /// <summary>Keeps the inactive tabs rendered (hidden), so their state survives switching.</summary>
    [Parameter] public bool PersistTabContent { get; set; }
    /// <summary>
    /// ActiveTabIndex is private and not a parameter here, so a value bound from outside is never
    /// read and only tab clicks change it. In Telerik's TabStrip, ActiveTabIndex is a parameter
    /// that can be bound both ways with ActiveTabIndexChanged.
    /// </summary>
    private int ActiveTabIndex { get; set; }
    [Parameter] public EventCallback<int> ActiveTabIndexChanged { get; set; }

    private readonly List<TabStripTab> _tabs = new();

    internal void Register(TabStripTab tab)
    {
        _tabs.Add(tab);
        StateHasChanged();
    }

    internal void Unregister(TabStripTab tab)
    {
        if (_tabs.Remove(tab)) StateHasChanged();
    }

    internal void TabChanged() => StateHasChanged();

    /// <summary>The active tab: the one at ActiveTabIndex if visible, else the first visible one.</summary>
    internal TabStripTab? ActiveTab
    {
        get
        {
            if (ActiveTabIndex >= 0 && ActiveTabIndex < _tabs.Count && _tabs[ActiveTabIndex].Visible) return _tabs[ActiveTabIndex];
            return _tabs.FirstOrDefault(tab => tab.Visible);
        }
    }

    private async Task ActivateAsync(int index)
    {
        if (index == ActiveTabIndex) return;
        ActiveTabIndex = index;
        StateHasChanged();
        await ActiveTabIndexChanged.InvokeAsync(index);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var active = ActiveTab;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", $"k-tabstrip {Class}".Trim());
        builder.OpenElement(2, "ul");
        builder.AddAttribute(3, "class", "k-tabstrip-items");
        builder.AddAttribute(4, "role", "tablist");
        builder.AddAttribute(5, "style", "display:flex;list-style:none;margin:0;padding:0;");
        for (var index = 0; index < _tabs.Count; index++)
        {
            var tab = _tabs[index];
            if (!tab.Visible) continue;
            var tabIndex = index;
            builder.OpenElement(6, "li");
            builder.SetKey(tab);
            builder.AddAttribute(7, "class", $"k-item{(tab == active ? " k-active" : "")} {tab.Class}".Trim());
            builder.AddAttribute(8, "role", "tab");
            builder.AddAttribute(9, "aria-selected", tab == active ? "true" : "false");
            builder.AddAttribute(10, "style", "cursor:pointer;");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create(this, () => ActivateAsync(tabIndex)));
            builder.OpenElement(12, "span");
            builder.AddAttribute(13, "class", "k-link");
            builder.AddContent(14, tab.Title);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.OpenComponent<CascadingValue<TelerikTabStrip>>(15);
        builder.AddAttribute(16, "Value", this);
        builder.AddAttribute(17, "IsFixed", true);
        builder.AddAttribute(18, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
    }
}

/// <summary>One tab of the enclosing tab strip; its content shows while it is the active tab.</summary>
public class TabStripTab : ComponentBase, IDisposable
{
    [CascadingParameter] private TelerikTabStrip? TabStrip { get; set; }
    [Parameter] public string? Title { get; set; }
    [Parameter] public bool Visible { get; set; } = true;
    [Parameter] public string? Class { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    private string? _shownTitle;
    private bool _shownVisible = true;

    protected override void OnInitialized()
    {
        _shownTitle = Title;
        _shownVisible = Visible;
        TabStrip?.Register(this);
    }

    protected override void OnParametersSet()
    {
        if (_shownTitle == Title && _shownVisible == Visible) return;
        _shownTitle = Title;
        _shownVisible = Visible;
        TabStrip?.TabChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var active = TabStrip == null || TabStrip.ActiveTab == this;
        if (!active && !(TabStrip?.PersistTabContent ?? false)) return;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", active ? "k-tabstrip-content k-active" : "k-tabstrip-content");
        builder.AddAttribute(2, "role", "tabpanel");
        if (!active) builder.AddAttribute(3, "style", "display:none;");
        builder.AddContent(4, ChildContent);
        builder.CloseElement();
    }

    public void Dispose() => TabStrip?.Unregister(this);
}

/// <summary>Horizontal puts the panes side by side, Vertical one above the other.</summary>
public class TelerikSplitter : ComponentBase
{
    [Parameter] public SplitterOrientation Orientation { get; set; } = SplitterOrientation.Horizontal;
    [Parameter] public string? Class { get; set; }
    [Parameter] public RenderFragment? SplitterPanes { get; set; }

    /// <summary>
    /// No split bars are rendered between the panes, so nothing can be dragged or collapsed.
    /// Telerik's splitter puts a bar between each pair of neighbouring panes.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", $"k-splitter k-splitter-flex k-splitter-{Orientation.ToString().ToLowerInvariant()} {Class}".Trim());
        builder.AddAttribute(2, "style", $"display:flex;flex-direction:{(Orientation == SplitterOrientation.Horizontal ? "row" : "column")};width:100%;height:100%;");
        builder.OpenComponent<CascadingValue<TelerikSplitter>>(3);
        builder.AddAttribute(4, "Value", this);
        builder.AddAttribute(5, "IsFixed", true);
        builder.AddAttribute(6, "ChildContent", SplitterPanes);
        builder.CloseComponent();
        builder.CloseElement();
    }
}

/// <summary>A pane of the enclosing splitter: Size fixes its width (or height), else it takes the space left; Min/Max bound it.</summary>
public class SplitterPane : ComponentBase
{
    [CascadingParameter] private TelerikSplitter? Splitter { get; set; }
    [Parameter] public string? Size { get; set; }
    [Parameter] public string? Min { get; set; }
    [Parameter] public string? Max { get; set; }
    /// <summary>Accepted and ignored: panes keep the size they are given.</summary>
    [Parameter] public bool Resizable { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var dimension = Splitter?.Orientation == SplitterOrientation.Vertical ? "height" : "width";
        var style = string.IsNullOrEmpty(Size) ? "flex:1 1 0;" : $"flex:0 0 {Size};";
        if (!string.IsNullOrEmpty(Min)) style += $"min-{dimension}:{Min};";
        if (!string.IsNullOrEmpty(Max)) style += $"max-{dimension}:{Max};";
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", $"k-pane {Class}".Trim());
        builder.AddAttribute(2, "style", style + "overflow:auto;min-" + (dimension == "width" ? "height" : "width") + ":0;");
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}

public class PanelBarItemClickEventArgs
{
    public object Item { get; set; } = default!;
}

/// <summary>Groups that expand and collapse on click; each click raises OnItemClick with the item.</summary>
public class TelerikPanelBar : ComponentBase
{
    [Parameter] public IEnumerable<object>? Data { get; set; }
    [Parameter] public IEnumerable<object>? ExpandedItems { get; set; }
    [Parameter] public EventCallback<IEnumerable<object>> ExpandedItemsChanged { get; set; }
    [Parameter] public EventCallback<PanelBarItemClickEventArgs> OnItemClick { get; set; }
    /// <summary>The data use the default field names (Id, ParentId, HasChildren, Text, Icon, IconClass, Disabled).</summary>
    [Parameter] public RenderFragment? PanelBarBindings { get; set; }

    private async Task ClickAsync(object item, bool hasChildren)
    {
        if (FieldAccess.GetValue<bool>(item, "Disabled")) return;
        if (hasChildren)
        {
            var expanded = (ExpandedItems ?? Enumerable.Empty<object>()).ToList();
            if (!expanded.Remove(item)) expanded.Add(item);
            ExpandedItems = expanded;
            await ExpandedItemsChanged.InvokeAsync(expanded);
        }
        await OnItemClick.InvokeAsync(new PanelBarItemClickEventArgs { Item = item });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var hierarchy = new FlatHierarchy<object>(Data, "Id", "ParentId");
        builder.OpenElement(0, "ul");
        builder.AddAttribute(1, "class", "k-panelbar");
        builder.AddAttribute(2, "role", "tree");
        builder.OpenRegion(3);
        RenderItems(builder, hierarchy, hierarchy.Roots);
        builder.CloseRegion();
        builder.CloseElement();
    }

    private void RenderItems(RenderTreeBuilder builder, FlatHierarchy<object> hierarchy, IEnumerable<object> items)
    {
        foreach (var item in items)
        {
            var children = hierarchy.ChildrenOf(item);
            var hasChildren = children.Count > 0 || FieldAccess.GetValue<bool>(item, "HasChildren");
            var expanded = ExpandedItems?.Contains(item) ?? false;
            var disabled = FieldAccess.GetValue<bool>(item, "Disabled");
            builder.OpenElement(0, "li");
            builder.SetKey(item);
            builder.AddAttribute(1, "class", $"k-panelbar-item{(expanded ? " k-expanded" : "")}{(disabled ? " k-disabled" : "")}");
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "k-link");
            builder.AddAttribute(4, "style", "cursor:pointer;display:block;");
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create(this, () => ClickAsync(item, hasChildren)));
            builder.OpenRegion(6);
            IconMarkup.Render(builder, FieldAccess.GetText(item, "Icon"), FieldAccess.GetText(item, "IconClass"));
            builder.CloseRegion();
            builder.AddContent(7, FieldAccess.GetText(item, "Text"));
            if (hasChildren) builder.AddContent(8, expanded ? " \u25b4" : " \u25be");
            builder.CloseElement();
            if (hasChildren && expanded)
            {
                builder.OpenElement(9, "ul");
                builder.AddAttribute(10, "class", "k-panelbar-group");
                builder.OpenRegion(11);
                RenderItems(builder, hierarchy, children);
                builder.CloseRegion();
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
