// Stand-in for TelerikTreeList and its columns, command button, settings, state and event types of Telerik UI for
// Blazor: a table of flat Data (items naming their parent by ParentIdField) shown as a tree whose rows expand,
// get selected (click, Ctrl+click, checkbox column) and can be dragged onto other rows (OnRowDrop), sorted by the
// state's sort descriptors.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components.TreeView;
using Telerik.Blazor.Extensions;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace Telerik.Blazor.Components;

public class TreeListCommandEventArgs
{
    public object Item { get; set; } = default!;
}

public class TreeListRowDropEventArgs<TItem>
{
    /// <summary>The row the user dragged.</summary>
    public TItem Item { get; set; } = default!;
    /// <summary>The dragged rows: the selected rows when the dragged row is selected, else that row alone.</summary>
    public IEnumerable<TItem> Items { get; set; } = Array.Empty<TItem>();
    public TItem DestinationItem { get; set; } = default!;
    public TreeListRowDropPosition DropPosition { get; set; }
}

public class TreeListState<TItem>
{
    public ICollection<TItem> ExpandedItems { get; set; } = new List<TItem>();
    public ICollection<SortDescriptor> SortDescriptors { get; set; } = new List<SortDescriptor>();
}

internal interface ITreeListHost
{
    void AddColumn(TreeListColumnBase column);
    void RemoveColumn(TreeListColumnBase column);
    void ColumnChanged();
}

public abstract class TreeListColumnBase : ComponentBase, IDisposable
{
    [CascadingParameter] internal ITreeListHost? TreeList { get; set; }
    [Parameter] public string? Width { get; set; }
    /// <summary>Accepted and ignored: columns keep their width.</summary>
    [Parameter] public bool Resizable { get; set; } = true;

    private string? _signature;

    protected virtual string Signature => Width ?? string.Empty;

    protected override void OnInitialized()
    {
        _signature = Signature;
        TreeList?.AddColumn(this);
    }

    protected override void OnParametersSet()
    {
        if (_signature == null || _signature == Signature) return;
        _signature = Signature;
        TreeList?.ColumnChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
    }

    public void Dispose() => TreeList?.RemoveColumn(this);
}

public class TreeListColumn : TreeListColumnBase
{
    [Parameter] public string? Field { get; set; }
    [Parameter] public string? Title { get; set; }
    /// <summary>The column that shows the expand arrows and the indentation.</summary>
    [Parameter] public bool Expandable { get; set; }
    [Parameter] public bool? Visible { get; set; }
    [Parameter] public RenderFragment<object>? Template { get; set; }

    protected override string Signature => $"{base.Signature}|{Field}|{Title}|{Visible}|{Expandable}";
}

public class TreeListCheckboxColumn : TreeListColumnBase
{
    [Parameter] public bool SelectAll { get; set; }
    [Parameter] public TreeListSelectAllMode SelectAllMode { get; set; } = TreeListSelectAllMode.Current;
    /// <summary>Selecting a row also selects its children.</summary>
    [Parameter] public bool SelectChildren { get; set; }
}

public class TreeListCommandColumn : TreeListColumnBase
{
    [Parameter] public RenderFragment<object>? ChildContent { get; set; }
}

public class TreeListCommandButton : ComponentBase
{
    [CascadingParameter(Name = "TreeListRowItem")] private object? RowItem { get; set; }
    [Parameter] public string? Command { get; set; }
    [Parameter] public string? Icon { get; set; }
    [Parameter] public string? Title { get; set; }
    [Parameter] public EventCallback<TreeListCommandEventArgs> OnClick { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", $"k-button k-treelist-{Command?.ToLowerInvariant()}".Trim());
        builder.AddAttribute(3, "title", Title);
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create(this, () => OnClick.InvokeAsync(new TreeListCommandEventArgs { Item = RowItem! })));
        builder.AddEventStopPropagationAttribute(5, "onclick", true);
        builder.OpenRegion(6);
        IconMarkup.Render(builder, Icon, null);
        builder.CloseRegion();
        builder.CloseElement();
    }
}

/// <summary>Names the field shown while a row is dragged (as the dragged row's tooltip).</summary>
public class TreeListRowDraggableSettings : ComponentBase
{
    [CascadingParameter] internal ITreeListHost? TreeList { get; set; }
    [Parameter] public string? DragClueField { get; set; }

    protected override void OnParametersSet()
    {
        if (TreeList is IDragClueHost host) host.DragClueField = DragClueField;
    }
}

internal interface IDragClueHost
{
    string? DragClueField { get; set; }
}

public class TelerikTreeList<TItem> : ComponentBase, ITreeListHost, IDragClueHost
{
    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public string IdField { get; set; } = "Id";
    [Parameter] public string ParentIdField { get; set; } = "ParentId";
    /// <summary>Accepted; all rows are shown (no pager).</summary>
    [Parameter] public bool Pageable { get; set; }
    /// <summary>Accepted and ignored: columns keep their width.</summary>
    [Parameter] public bool Resizable { get; set; }
    [Parameter] public bool RowDraggable { get; set; }
    [Parameter] public TreeListSelectionMode SelectionMode { get; set; } = TreeListSelectionMode.None;
    [Parameter] public SortMode SortMode { get; set; } = SortMode.Single;
    [Parameter] public string? Width { get; set; }
    [Parameter] public EventCallback<TreeListRowDropEventArgs<TItem>> OnRowDrop { get; set; }
    [Parameter] public RenderFragment? TreeListSettings { get; set; }
    [Parameter] public RenderFragment? TreeListToolBar { get; set; }
    [Parameter] public RenderFragment? TreeListColumns { get; set; }

    private readonly List<TreeListColumnBase> _columns = new();
    private List<TItem> _expanded = new();
    private List<SortDescriptor> _sorts = new();
    private List<TItem> _selected = new();
    private TItem? _dragged;

    string? IDragClueHost.DragClueField { get; set; }

    /// <summary>
    /// This stub exposes the selection only as a read-only property with no change event, unlike
    /// Telerik's TreeList, where SelectedItems is a parameter with SelectedItemsChanged for two-way
    /// binding.
    /// </summary>
    public IEnumerable<TItem> SelectedItems => _selected;

    void ITreeListHost.AddColumn(TreeListColumnBase column)
    {
        _columns.Add(column);
        StateHasChanged();
    }

    void ITreeListHost.RemoveColumn(TreeListColumnBase column)
    {
        if (_columns.Remove(column)) StateHasChanged();
    }

    void ITreeListHost.ColumnChanged() => StateHasChanged();

    /// <summary>
    /// The state here carries only the expanded rows and the sort descriptors, whereas Telerik's
    /// TreeListState also holds filters, column states and paging.
    /// </summary>
    public TreeListState<TItem> GetState() => new()
    {
        ExpandedItems = _expanded.ToList(),
        SortDescriptors = _sorts.ToList()
    };

    public Task SetState(TreeListState<TItem> state)
    {
        _expanded = state.ExpandedItems?.ToList() ?? new List<TItem>();
        _sorts = state.SortDescriptors?.ToList() ?? new List<SortDescriptor>();
        return InvokeAsync(StateHasChanged);
    }

    private IEnumerable<TItem> Sorted(IEnumerable<TItem> items)
    {
        if (_sorts.Count == 0) return items;
        var request = new DataSourceRequest();
        request.Sorts.AddRange(_sorts);
        return items.ToDataSourceResult(request).Data.Cast<TItem>();
    }

    private void ToggleExpanded(TItem item)
    {
        if (!_expanded.Remove(item)) _expanded.Add(item);
    }

    private void Select(TItem item, bool toggle, FlatHierarchy<TItem> hierarchy)
    {
        if (SelectionMode == TreeListSelectionMode.None) return;
        var selectChildren = _columns.OfType<TreeListCheckboxColumn>().FirstOrDefault()?.SelectChildren ?? false;
        var selected = toggle && SelectionMode == TreeListSelectionMode.Multiple ? _selected.ToList() : new List<TItem>();
        var rows = new List<TItem> { item };
        if (selectChildren && SelectionMode == TreeListSelectionMode.Multiple) rows.AddRange(hierarchy.DescendantsOf(item));
        var adding = !selected.Contains(item);
        foreach (var row in rows)
        {
            selected.Remove(row);
            if (adding) selected.Add(row);
        }
        _selected = selected;
    }

    private async Task DropAsync(TItem destination, DragEventArgs e)
    {
        if (_dragged == null || EqualityComparer<TItem>.Default.Equals(_dragged, destination)) return;
        var dragged = _dragged;
        _dragged = default;
        var items = _selected.Contains(dragged) ? _selected.ToList() : new List<TItem> { dragged };
        // The top edge of a row drops before it, the rest of the row drops inside it.
        var position = e.OffsetY < 8 ? TreeListRowDropPosition.Before : TreeListRowDropPosition.Inside;
        // This stub only ever reports Before or Inside, so a drop below a row is never
        // distinguished, whereas Telerik's TreeList also reports drops after a row.
        await OnRowDrop.InvokeAsync(new TreeListRowDropEventArgs<TItem>
        {
            Item = dragged,
            Items = items,
            DestinationItem = destination,
            DropPosition = position
        });
    }

    private List<TreeListColumnBase> ShownColumns => _columns.Where(column => column is not TreeListColumn dataColumn || (dataColumn.Visible ?? true)).ToList();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<ITreeListHost>>(0);
        builder.AddAttribute(1, "Value", (ITreeListHost)this);
        builder.AddAttribute(2, "IsFixed", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(inner =>
        {
            inner.AddContent(0, TreeListSettings);
            inner.AddContent(1, TreeListColumns);
        }));
        builder.CloseComponent();

        var hierarchy = new FlatHierarchy<TItem>(Data, IdField, ParentIdField);
        var columns = ShownColumns;
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "k-treelist k-grid");
        builder.AddAttribute(6, "style", Width == null ? null : $"width:{Width};");
        if (TreeListToolBar != null)
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "k-toolbar k-grid-toolbar");
            builder.AddContent(9, TreeListToolBar);
            builder.CloseElement();
        }
        builder.OpenElement(10, "table");
        builder.AddAttribute(11, "class", "k-table k-grid-table");
        builder.AddAttribute(12, "style", "border-collapse:collapse;table-layout:fixed;width:100%;");
        builder.OpenElement(13, "colgroup");
        foreach (var column in columns)
        {
            builder.OpenElement(14, "col");
            builder.AddAttribute(15, "style", column.Width == null ? null : $"width:{column.Width};");
            builder.CloseElement();
        }
        builder.CloseElement();
        // Header cells never sort on click in this stub, so sorting changes only through SetState,
        // unlike Telerik's TreeList, where a Sortable list sorts when a header is clicked.
        builder.OpenElement(16, "thead");
        builder.OpenElement(17, "tr");
        foreach (var column in columns)
        {
            builder.OpenElement(18, "th");
            builder.AddAttribute(19, "class", "k-header");
            if (column is TreeListColumn dataColumn) builder.AddContent(20, dataColumn.Title ?? dataColumn.Field);
            if (column is TreeListCheckboxColumn { SelectAll: true } && SelectionMode == TreeListSelectionMode.Multiple)
            {
                // SelectAllMode is read by nothing here: the header box always selects every item
                // in Data, even rows under collapsed parents, unlike Telerik, where Current limits
                // it to the rows of the current page.
                var all = (Data ?? Enumerable.Empty<TItem>()).ToList();
                builder.OpenElement(21, "input");
                builder.AddAttribute(22, "type", "checkbox");
                builder.AddAttribute(23, "class", "k-checkbox");
                builder.AddAttribute(24, "checked", all.Count > 0 && all.All(_selected.Contains));
                builder.AddAttribute(25, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => { _selected = e.Value is true ? all : new List<TItem>(); }));
                builder.SetUpdatesAttributeName("checked");
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(26, "tbody");
        builder.OpenRegion(27);
        RenderRows(builder, hierarchy, columns, Sorted(hierarchy.Roots), 0);
        builder.CloseRegion();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void RenderRows(RenderTreeBuilder builder, FlatHierarchy<TItem> hierarchy, List<TreeListColumnBase> columns, IEnumerable<TItem> rows, int level)
    {
        var dragClueField = ((IDragClueHost)this).DragClueField;
        foreach (var item in rows)
        {
            var children = hierarchy.ChildrenOf(item);
            var expanded = _expanded.Contains(item);
            var selected = _selected.Contains(item);
            builder.OpenElement(0, "tr");
            builder.AddAttribute(1, "class", selected ? "k-master-row k-selected" : "k-master-row");
            // Shift+click range selection, which Telerik's TreeList offers in Multiple mode, is
            // not handled here: a plain click replaces the selection, and Ctrl or Cmd adds or
            // removes the row.
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => Select(item, e.CtrlKey || e.MetaKey, hierarchy)));
            if (RowDraggable)
            {
                builder.AddAttribute(3, "draggable", "true");
                builder.AddAttribute(4, "title", string.IsNullOrEmpty(dragClueField) ? null : FieldAccess.GetText(item, dragClueField));
                builder.AddAttribute(5, "ondragstart", EventCallback.Factory.Create<DragEventArgs>(this, _ => _dragged = item));
                builder.AddAttribute(6, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, e => DropAsync(item, e)));
                builder.AddEventPreventDefaultAttribute(7, "ondragover", true);
            }
            foreach (var column in columns)
            {
                builder.OpenElement(8, "td");
                switch (column)
                {
                    case TreeListCheckboxColumn:
                        builder.OpenElement(9, "input");
                        builder.AddAttribute(10, "type", "checkbox");
                        builder.AddAttribute(11, "class", "k-checkbox");
                        builder.AddAttribute(12, "checked", selected);
                        builder.AddAttribute(13, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, _ => Select(item, true, hierarchy)));
                        builder.SetUpdatesAttributeName("checked");
                        builder.AddEventStopPropagationAttribute(14, "onclick", true);
                        builder.CloseElement();
                        break;
                    case TreeListCommandColumn commandColumn:
                        builder.OpenComponent<CascadingValue<object>>(15);
                        builder.AddAttribute(16, "Name", "TreeListRowItem");
                        builder.AddAttribute(17, "Value", (object)item!);
                        builder.AddAttribute(18, "ChildContent", commandColumn.ChildContent?.Invoke(item!));
                        builder.CloseComponent();
                        break;
                    case TreeListColumn dataColumn:
                        if (dataColumn.Expandable)
                        {
                            builder.OpenElement(19, "span");
                            builder.AddAttribute(20, "class", "k-treelist-toggle");
                            builder.AddAttribute(21, "style", $"display:inline-block;width:1.2em;margin-left:{level * 1.2}em;cursor:pointer;".Replace(',', '.'));
                            if (children.Count > 0)
                            {
                                builder.AddAttribute(22, "onclick", EventCallback.Factory.Create(this, () => ToggleExpanded(item)));
                                builder.AddEventStopPropagationAttribute(23, "onclick", true);
                                builder.AddContent(24, expanded ? "\u25be" : "\u25b8");
                            }
                            builder.CloseElement();
                        }
                        if (dataColumn.Template != null) builder.AddContent(25, dataColumn.Template(item!));
                        else builder.AddContent(26, FieldAccess.GetText(item, dataColumn.Field));
                        break;
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            if (expanded && children.Count > 0)
            {
                builder.OpenRegion(27);
                RenderRows(builder, hierarchy, columns, Sorted(children), level + 1);
                builder.CloseRegion();
            }
        }
    }
}
