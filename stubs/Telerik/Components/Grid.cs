// Stand-in for TelerikGrid of Telerik UI for Blazor: an HTML table of Data with the declared columns, paging, sorting
// (click a header), grouping (group button in a header), filtering (filter row), row selection (click, Ctrl+click,
// checkbox column), column reordering (drag a header), inline and in-cell editing, command buttons, and
// GetState/SetState.
using System.Collections;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components.Grid;
using Telerik.Blazor.Extensions;
using Telerik.Blazor.Services;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace Telerik.Blazor.Components;

public class TelerikGrid<TItem> : ComponentBase, IGridHost
{
    [Inject] private IServiceProvider Services { get; set; } = default!;

    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public RenderFragment? GridColumns { get; set; }
    [Parameter] public RenderFragment? GridToolBar { get; set; }
    [Parameter] public RenderFragment? ToolBarTemplate { get; set; }
    [Parameter] public bool Pageable { get; set; }
    [Parameter] public int PageSize { get; set; } = 10;
    [Parameter] public bool Sortable { get; set; }
    [Parameter] public SortMode SortMode { get; set; } = SortMode.Single;
    [Parameter] public bool Groupable { get; set; }
    [Parameter] public GridFilterMode FilterMode { get; set; } = GridFilterMode.None;
    [Parameter] public bool Reorderable { get; set; }
    /// <summary>Accepted and ignored: columns keep their width.</summary>
    [Parameter] public bool Resizable { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? Height { get; set; }
    [Parameter] public decimal RowHeight { get; set; }
    [Parameter] public GridSelectionMode SelectionMode { get; set; } = GridSelectionMode.None;
    [Parameter] public IEnumerable<TItem>? SelectedItems { get; set; }
    [Parameter] public EventCallback<IEnumerable<TItem>> SelectedItemsChanged { get; set; }
    [Parameter] public GridEditMode EditMode { get; set; } = GridEditMode.None;
    [Parameter] public EventCallback<GridCommandEventArgs> OnEdit { get; set; }
    [Parameter] public EventCallback<GridCommandEventArgs> OnUpdate { get; set; }
    [Parameter] public EventCallback<GridCommandEventArgs> OnDelete { get; set; }
    /// <summary>Accepted and ignored: the state lives as long as the grid.</summary>
    [Parameter] public bool PersistStateInStorage { get; set; }

    private readonly List<GridColumnBase> _columns = new();
    private List<SortDescriptor> _sorts = new();
    private List<GroupDescriptor> _groups = new();
    private List<IFilterDescriptor> _filters = new();
    private readonly Dictionary<string, string> _filterTexts = new();
    private List<TItem> _selected = new();
    private IEnumerable<TItem>? _selectedParameter;
    private int _page = 1;
    private object? _editItem;
    private TItem? _editCopy;
    private GridColumn? _editColumn;
    private GridColumnBase? _draggedColumn;

    protected override void OnParametersSet()
    {
        if (!ReferenceEquals(SelectedItems, _selectedParameter))
        {
            _selectedParameter = SelectedItems;
            _selected = SelectedItems?.ToList() ?? new List<TItem>();
        }
    }

    // ---- IGridHost

    void IGridHost.AddColumn(GridColumnBase column)
    {
        column.StateIndex = _columns.Count == 0 ? 0 : _columns.Max(c => c.StateIndex) + 1;
        _columns.Add(column);
        StateHasChanged();
    }

    void IGridHost.RemoveColumn(GridColumnBase column)
    {
        if (_columns.Remove(column)) StateHasChanged();
    }

    void IGridHost.ColumnChanged() => StateHasChanged();

    async Task IGridHost.RunCommandAsync(string? command, object? item)
    {
        if (item is not TItem row) return;
        switch (command)
        {
            case "Edit":
                await BeginEditAsync(row, null);
                break;
            case "Save":
                await SaveEditAsync();
                break;
            case "Cancel":
                EndEdit();
                break;
            case "Delete":
                await OnDelete.InvokeAsync(new GridCommandEventArgs { Item = row! });
                break;
        }
        StateHasChanged();
    }

    // ---- State

    public GridState<TItem> GetState() => new()
    {
        SortDescriptors = _sorts.ToList(),
        GroupDescriptors = _groups.ToList(),
        FilterDescriptors = _filters.ToList(),
        ColumnStates = _columns.Select(column => new GridColumnState
        {
            Field = column.FieldName,
            Index = column.StateIndex,
            Visible = column.StateVisible,
            Width = column.StateWidth
        }).ToList(),
        Page = _page
    };

    /// <summary>Applies sorts, groups, filters, page and the column states (matched to the columns by position).</summary>
    public Task SetState(GridState<TItem> state)
    {
        _sorts = state.SortDescriptors?.ToList() ?? new List<SortDescriptor>();
        _groups = state.GroupDescriptors?.ToList() ?? new List<GroupDescriptor>();
        _filters = state.FilterDescriptors?.ToList() ?? new List<IFilterDescriptor>();
        _filterTexts.Clear();
        foreach (var filter in _filters.OfType<FilterDescriptor>())
        {
            _filterTexts[filter.Member] = Convert.ToString(filter.Value, CultureInfo.CurrentCulture) ?? string.Empty;
        }
        if (state.Page.HasValue) _page = Math.Max(1, state.Page.Value);
        var columnStates = state.ColumnStates?.ToList() ?? new List<GridColumnState>();
        for (var i = 0; i < _columns.Count && i < columnStates.Count; i++)
        {
            var columnState = columnStates[i];
            _columns[i].StateVisible = (columnState.Visible ?? true) && columnState.Index >= 0;
            _columns[i].StateIndex = columnState.Index;
            _columns[i].StateWidth = columnState.Width;
        }
        return InvokeAsync(StateHasChanged);
    }

    // ---- View of the data

    private List<GridColumnBase> ShownColumns => _columns
        .Select((column, position) => (column, position))
        .Where(entry => entry.column.StateVisible)
        .OrderBy(entry => entry.column.StateIndex).ThenBy(entry => entry.position)
        .Select(entry => entry.column).ToList();

    private DataSourceRequest Request(bool paged)
    {
        var request = new DataSourceRequest { Page = _page, PageSize = paged && Pageable ? PageSize : 0 };
        request.Filters.AddRange(_filters);
        request.Sorts.AddRange(_sorts);
        request.Groups.AddRange(_groups);
        return request;
    }

    private GridColumn? ColumnOf(string member) => _columns.OfType<GridColumn>().FirstOrDefault(column => column.Field == member);

    // ---- Sorting, grouping, filtering, paging

    private void ToggleSort(GridColumn column)
    {
        var current = _sorts.FirstOrDefault(sort => sort.Member == column.Field);
        if (SortMode == SortMode.Single) _sorts = _sorts.Where(sort => sort == current).ToList();
        if (current == null)
        {
            _sorts.Add(new SortDescriptor(column.Field!, ListSortDirection.Ascending));
        }
        else if (current.SortDirection == ListSortDirection.Ascending)
        {
            current.SortDirection = ListSortDirection.Descending;
        }
        else
        {
            _sorts.Remove(current);
        }
    }

    private void AddGroup(GridColumn column)
    {
        if (_groups.Any(group => group.Member == column.Field)) return;
        _groups.Add(new GroupDescriptor { Member = column.Field! });
        _page = 1;
    }

    private void SetFilter(GridColumn column, string? text)
    {
        var member = column.Field!;
        _filters.RemoveAll(filter => filter is FilterDescriptor descriptor && descriptor.Member == member);
        _filterTexts.Remove(member);
        _page = 1;
        if (string.IsNullOrWhiteSpace(text)) return;
        _filterTexts[member] = text;
        var type = FieldTypeOf(column);
        var target = Nullable.GetUnderlyingType(type) ?? type;
        if (target == typeof(string) || target == typeof(object))
        {
            _filters.Add(new FilterDescriptor(member, FilterOperator.Contains, text));
            return;
        }
        object? value;
        try
        {
            value = target == typeof(DateTime)
                ? DateTime.Parse(text, CultureInfo.InvariantCulture)
                : FieldAccess.ConvertTo(text, target);
        }
        catch (Exception)
        {
            return;
        }
        if (value is DateTime day)
        {
            _filters.Add(new FilterDescriptor(member, FilterOperator.IsGreaterThanOrEqualTo, day.Date));
            _filters.Add(new FilterDescriptor(member, FilterOperator.IsLessThan, day.Date.AddDays(1)));
            return;
        }
        _filters.Add(new FilterDescriptor(member, FilterOperator.IsEqualTo, value));
    }

    private Type FieldTypeOf(GridColumn column)
        => column.FieldType ?? FieldAccess.GetFieldType(typeof(TItem), column.Field) ??
           Data?.Select(item => FieldAccess.GetValue(item, column.Field)).FirstOrDefault(value => value != null)?.GetType() ?? typeof(string);

    // ---- Selection

    private async Task SetSelectionAsync(List<TItem> selected)
    {
        _selected = selected;
        _selectedParameter = selected;
        await SelectedItemsChanged.InvokeAsync(selected);
    }

    private Task RowClickAsync(TItem item, MouseEventArgs e)
    {
        if (SelectionMode == GridSelectionMode.None) return Task.CompletedTask;
        // Ctrl or Cmd toggles a single row. This stub has no Shift+click range selection, unlike
        // Telerik, which selects the rows between the last clicked row and this one.
        if (SelectionMode == GridSelectionMode.Multiple && (e.CtrlKey || e.MetaKey)) return ToggleSelectedAsync(item);
        return SetSelectionAsync(new List<TItem> { item });
    }

    private Task ToggleSelectedAsync(TItem item)
    {
        if (SelectionMode == GridSelectionMode.None) return Task.CompletedTask;
        var selected = SelectionMode == GridSelectionMode.Multiple ? _selected.ToList() : new List<TItem>();
        if (!selected.Remove(item)) selected.Add(item);
        else if (SelectionMode == GridSelectionMode.Single) selected.Clear();
        return SetSelectionAsync(selected);
    }

    private Task SelectAllAsync(bool select, GridCheckboxColumn column, List<TItem> pageRows)
    {
        if (!select) return SetSelectionAsync(new List<TItem>());
        var rows = column.SelectAllMode == GridSelectAllMode.All
            ? Data!.ToDataSourceResult(Request(false)).Data.Cast<TItem>().ToList()
            : pageRows;
        return SetSelectionAsync(rows);
    }

    // ---- Editing

    private async Task BeginEditAsync(TItem item, GridColumn? column)
    {
        if (ReferenceEquals(_editItem, item) && _editColumn == column) return;
        var args = new GridCommandEventArgs { Item = item! };
        await OnEdit.InvokeAsync(args);
        if (args.IsCancelled) return;
        _editItem = item;
        _editCopy = FieldAccess.ShallowCopy(item);
        _editColumn = column;
    }

    private async Task SaveEditAsync()
    {
        if (_editCopy == null) return;
        var edited = _editCopy;
        EndEdit();
        await OnUpdate.InvokeAsync(new GridCommandEventArgs { Item = edited! });
    }

    private void EndEdit()
    {
        _editItem = null;
        _editCopy = default;
        _editColumn = null;
    }

    private bool IsEditing(TItem item, GridColumn column)
        => ReferenceEquals(_editItem, item) && column.Editable && !string.IsNullOrEmpty(column.Field) &&
           (EditMode == GridEditMode.Inline || _editColumn == column);

    private async Task EditorChangedAsync(GridColumn column, object? value)
    {
        if (_editCopy == null) return;
        try
        {
            FieldAccess.SetValue(_editCopy, column.Field!, value);
        }
        catch (Exception)
        {
            return;
        }
        // In-cell editing commits each cell as soon as it changes.
        if (EditMode == GridEditMode.Incell) await SaveEditAsync();
    }

    // ---- Column reordering

    private void DropColumn(GridColumnBase target)
    {
        if (_draggedColumn == null || _draggedColumn == target) return;
        var ordered = _columns.OrderBy(column => column.StateIndex).ToList();
        ordered.Remove(_draggedColumn);
        ordered.Insert(ordered.IndexOf(target) + (_draggedColumn.StateIndex > target.StateIndex ? 0 : 1), _draggedColumn);
        for (var i = 0; i < ordered.Count; i++) ordered[i].StateIndex = i;
        _draggedColumn = null;
    }

    // ---- Rendering

    private static string? WidthStyle(GridColumnBase column, string extra = "")
        => (string.IsNullOrEmpty(column.StateWidth) ? "" : $"width:{column.StateWidth};") + extra is { Length: > 0 } style ? style : null;

    /// <summary>
    /// In this stub every locked column sticks at left 0. Telerik offsets each frozen column by the
    /// widths of the locked columns before it.
    /// </summary>
    private static string AlignStyle(GridColumn column) => column.TextAlign switch
    {
        ColumnTextAlign.Center => "text-align:center;",
        ColumnTextAlign.Right => "text-align:right;",
        ColumnTextAlign.Left => "text-align:left;",
        _ => ""
    } + (column.Locked ? "position:sticky;left:0;z-index:1;background:inherit;" : "");

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var localizer = Services.GetService(typeof(ITelerikStringLocalizer)) as ITelerikStringLocalizer;
        var columns = ShownColumns;
        var result = (Data ?? Enumerable.Empty<TItem>()).ToDataSourceResult(Request(true));
        var pageCount = Pageable && PageSize > 0 ? Math.Max(1, (result.Total + PageSize - 1) / PageSize) : 1;
        if (_page > pageCount)
        {
            _page = pageCount;
            result = (Data ?? Enumerable.Empty<TItem>()).ToDataSourceResult(Request(true));
        }
        var pageRows = _groups.Count > 0 ? Flatten(result.Data).ToList() : result.Data.Cast<TItem>().ToList();

        builder.OpenComponent<CascadingValue<IGridHost>>(0);
        builder.AddAttribute(1, "Value", (IGridHost)this);
        builder.AddAttribute(2, "IsFixed", true);
        builder.AddAttribute(3, "ChildContent", GridColumns);
        builder.CloseComponent();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "k-grid");
        builder.AddAttribute(6, "style", $"display:flex;flex-direction:column;{(Width == null ? "" : "width:" + Width + ";")}{(Height == null ? "" : "height:" + Height + ";")}");
        var toolbar = GridToolBar ?? ToolBarTemplate;
        if (toolbar != null)
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "k-toolbar k-grid-toolbar");
            builder.OpenComponent<CascadingValue<GridCommandContext>>(9);
            builder.AddAttribute(10, "Value", new GridCommandContext(this, null));
            builder.AddAttribute(11, "ChildContent", toolbar);
            builder.CloseComponent();
            builder.CloseElement();
        }
        if (Groupable || _groups.Count > 0)
        {
            builder.OpenRegion(12);
            RenderGroupPanel(builder);
            builder.CloseRegion();
        }
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "k-grid-content");
        builder.AddAttribute(15, "style", "flex:1 1 auto;overflow:auto;min-height:0;");
        builder.OpenElement(16, "table");
        builder.AddAttribute(17, "class", "k-table k-grid-table");
        builder.AddAttribute(18, "style", "border-collapse:collapse;table-layout:fixed;min-width:100%;");
        builder.OpenElement(19, "colgroup");
        foreach (var column in columns)
        {
            builder.OpenElement(20, "col");
            builder.AddAttribute(21, "style", WidthStyle(column));
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.OpenElement(22, "thead");
        builder.AddAttribute(23, "class", "k-grid-header");
        builder.OpenRegion(24);
        RenderHeader(builder, columns, pageRows);
        builder.CloseRegion();
        builder.CloseElement();
        builder.OpenElement(25, "tbody");
        if (pageRows.Count == 0)
        {
            builder.OpenElement(26, "tr");
            builder.AddAttribute(27, "class", "k-grid-norecords");
            builder.OpenElement(28, "td");
            builder.AddAttribute(29, "colspan", Math.Max(1, columns.Count));
            builder.AddContent(30, localizer.Text("Grid_NoRecords"));
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenRegion(31);
            RenderRows(builder, columns, result.Data, 0);
            builder.CloseRegion();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        if (Pageable)
        {
            builder.OpenRegion(32);
            RenderPager(builder, result.Total, pageCount, localizer);
            builder.CloseRegion();
        }
        builder.CloseElement();
    }

    private static IEnumerable<TItem> Flatten(IEnumerable data)
    {
        foreach (var entry in data)
        {
            if (entry is DataSourceGroup group)
            {
                foreach (var item in Flatten(group.Items)) yield return item;
            }
            else if (entry is TItem item)
            {
                yield return item;
            }
        }
    }

    private void RenderGroupPanel(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "k-grouping-header");
        foreach (var group in _groups.ToList())
        {
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "k-chip");
            builder.AddContent(4, ColumnOf(group.Member)?.Title ?? group.Member);
            builder.OpenElement(5, "button");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "class", "k-chip-remove-action");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create(this, () => { _groups.Remove(group); }));
            builder.AddContent(9, "\u00d7");
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private void RenderHeader(RenderTreeBuilder builder, List<GridColumnBase> columns, List<TItem> pageRows)
    {
        builder.OpenElement(0, "tr");
        foreach (var column in columns)
        {
            var current = column;
            builder.OpenElement(1, "th");
            builder.SetKey(column);
            builder.AddAttribute(2, "class", $"k-header {(column as GridColumn)?.HeaderClass}".Trim());
            builder.AddAttribute(3, "style", WidthStyle(column, column is GridColumn locked && locked.Locked ? "position:sticky;left:0;z-index:2;background:inherit;" : ""));
            if (Reorderable && !(column is GridCheckboxColumn checkbox && !checkbox.Reorderable))
            {
                builder.AddAttribute(4, "draggable", "true");
                builder.AddAttribute(5, "ondragstart", EventCallback.Factory.Create<DragEventArgs>(this, _ => _draggedColumn = current));
                builder.AddAttribute(6, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, _ => DropColumn(current)));
                builder.AddEventPreventDefaultAttribute(7, "ondragover", true);
            }
            switch (column)
            {
                case GridCheckboxColumn checkboxColumn when checkboxColumn.SelectAll && SelectionMode == GridSelectionMode.Multiple:
                    var allSelected = pageRows.Count > 0 && pageRows.All(_selected.Contains);
                    builder.OpenElement(8, "input");
                    builder.AddAttribute(9, "type", "checkbox");
                    builder.AddAttribute(10, "class", "k-checkbox");
                    builder.AddAttribute(11, "checked", allSelected);
                    builder.AddAttribute(12, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SelectAllAsync(e.Value is true, checkboxColumn, pageRows)));
                    builder.SetUpdatesAttributeName("checked");
                    builder.CloseElement();
                    break;
                case GridColumn dataColumn:
                    var sortable = Sortable && dataColumn.Sortable && !string.IsNullOrEmpty(dataColumn.Field);
                    var sort = _sorts.FirstOrDefault(s => s.Member == dataColumn.Field);
                    builder.OpenElement(13, "span");
                    builder.AddAttribute(14, "class", sortable ? "k-link k-sortable" : "k-link");
                    if (sortable)
                    {
                        builder.AddAttribute(15, "style", "cursor:pointer;");
                        builder.AddAttribute(16, "onclick", EventCallback.Factory.Create(this, () => ToggleSort(dataColumn)));
                    }
                    builder.AddContent(17, dataColumn.Title ?? dataColumn.Field);
                    if (sort != null) builder.AddContent(18, sort.SortDirection == ListSortDirection.Ascending ? " \u25b2" : " \u25bc");
                    builder.CloseElement();
                    // In this stub a column is grouped through a button in its header. In Telerik
                    // you drag the header into the group panel.
                    if (Groupable && dataColumn.Groupable && !string.IsNullOrEmpty(dataColumn.Field))
                    {
                        builder.OpenElement(19, "button");
                        builder.AddAttribute(20, "type", "button");
                        builder.AddAttribute(21, "class", "k-button k-grid-group-by");
                        builder.AddAttribute(22, "title", "Group");
                        builder.AddAttribute(23, "onclick", EventCallback.Factory.Create(this, () => AddGroup(dataColumn)));
                        builder.AddContent(24, "\u229e");
                        builder.CloseElement();
                    }
                    break;
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        if (FilterMode == GridFilterMode.None) return;
        builder.OpenElement(25, "tr");
        builder.AddAttribute(26, "class", "k-filter-row");
        foreach (var column in columns)
        {
            builder.OpenElement(27, "td");
            builder.SetKey(column);
            if (column is GridColumn dataColumn && dataColumn.Filterable && !string.IsNullOrEmpty(dataColumn.Field))
            {
                var target = Nullable.GetUnderlyingType(FieldTypeOf(dataColumn)) ?? FieldTypeOf(dataColumn);
                builder.OpenElement(28, "input");
                builder.AddAttribute(29, "type", target == typeof(DateTime) || dataColumn.FilterEditorType.HasValue ? "date" : "text");
                builder.AddAttribute(30, "class", "k-textbox k-input");
                builder.AddAttribute(31, "style", "width:100%;box-sizing:border-box;");
                builder.AddAttribute(32, "value", _filterTexts.TryGetValue(dataColumn.Field!, out var text) ? text : string.Empty);
                builder.AddAttribute(33, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetFilter(dataColumn, e.Value?.ToString())));
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private void RenderRows(RenderTreeBuilder builder, List<GridColumnBase> columns, IEnumerable data, int level)
    {
        foreach (var entry in data)
        {
            if (entry is DataSourceGroup group)
            {
                var context = new GridGroupHeaderTemplateContext { Value = group.Key };
                builder.OpenElement(0, "tr");
                builder.AddAttribute(1, "class", "k-grouping-row");
                builder.OpenElement(2, "td");
                builder.AddAttribute(3, "colspan", Math.Max(1, columns.Count));
                builder.AddAttribute(4, "style", $"padding-left:{level + 0.5}em;font-weight:bold;");
                builder.AddContent(5, $"{ColumnOf(group.Member)?.Title ?? group.Member}: {context.Value} ({group.Count})");
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenRegion(6);
                RenderRows(builder, columns, group.Items, level + 1);
                builder.CloseRegion();
                continue;
            }
            if (entry is not TItem item) continue;
            var selected = _selected.Contains(item);
            builder.OpenElement(7, "tr");
            builder.AddAttribute(8, "class", selected ? "k-master-row k-selected" : "k-master-row");
            if (RowHeight > 0) builder.AddAttribute(9, "style", FormattableString.Invariant($"height:{RowHeight}px;"));
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => RowClickAsync(item, e)));
            foreach (var column in columns)
            {
                builder.OpenRegion(11);
                RenderCell(builder, column, item, selected);
                builder.CloseRegion();
            }
            builder.CloseElement();
        }
    }

    private void RenderCell(RenderTreeBuilder builder, GridColumnBase column, TItem item, bool selected)
    {
        builder.OpenElement(0, "td");
        builder.SetKey(column);
        switch (column)
        {
            case GridCheckboxColumn:
                builder.OpenElement(1, "input");
                builder.AddAttribute(2, "type", "checkbox");
                builder.AddAttribute(3, "class", "k-checkbox k-grid-checkbox");
                builder.AddAttribute(4, "checked", selected);
                builder.AddAttribute(5, "disabled", SelectionMode == GridSelectionMode.None);
                builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, _ => ToggleSelectedAsync(item)));
                builder.SetUpdatesAttributeName("checked");
                builder.AddEventStopPropagationAttribute(7, "onclick", true);
                builder.CloseElement();
                break;
            case GridCommandColumn commandColumn:
                var commandArgs = new GridCellRenderEventArgs { Item = item! };
                commandColumn.OnCellRender?.Invoke(commandArgs);
                builder.AddAttribute(8, "class", commandArgs.Class);
                builder.OpenComponent<CascadingValue<GridCommandContext>>(9);
                builder.AddAttribute(10, "Value", new GridCommandContext(this, item));
                builder.AddAttribute(11, "ChildContent", (RenderFragment)(inner =>
                {
                    // In inline edit mode this stub replaces the column's own buttons with fixed
                    // Save and Cancel buttons. Telerik keeps the declared buttons and shows those
                    // marked ShowInEdit.
                    if (EditMode == GridEditMode.Inline && ReferenceEquals(_editItem, item))
                    {
                        // The row being edited shows its Save and Cancel commands.
                        inner.OpenComponent<GridCommandButton>(0);
                        inner.AddAttribute(1, "Command", "Save");
                        inner.AddAttribute(2, "Icon", "save");
                        inner.CloseComponent();
                        inner.OpenComponent<GridCommandButton>(3);
                        inner.AddAttribute(4, "Command", "Cancel");
                        inner.AddAttribute(5, "Icon", "cancel");
                        inner.CloseComponent();
                    }
                    else if (commandColumn.ChildContent != null)
                    {
                        inner.AddContent(6, commandColumn.ChildContent(item!));
                    }
                }));
                builder.CloseComponent();
                break;
            case GridColumn dataColumn:
                var cellArgs = new GridCellRenderEventArgs { Item = item! };
                dataColumn.OnCellRender?.Invoke(cellArgs);
                builder.AddAttribute(12, "class", cellArgs.Class);
                builder.AddAttribute(13, "style", AlignStyle(dataColumn));
                if (EditMode == GridEditMode.Incell && dataColumn.Editable && !string.IsNullOrEmpty(dataColumn.Field))
                {
                    builder.AddAttribute(14, "onclick", EventCallback.Factory.Create(this, () => BeginEditAsync(item, dataColumn)));
                }
                if (IsEditing(item, dataColumn))
                {
                    builder.OpenRegion(15);
                    GridCellEditor.Render(builder, this, FieldTypeOf(dataColumn), FieldAccess.GetValue(_editCopy, dataColumn.Field),
                        dataColumn.EditorType == GridEditorType.TextArea,
                        value => EditorChangedAsync(dataColumn, value),
                        EditMode == GridEditMode.Incell ? EndEdit : null);
                    builder.CloseRegion();
                }
                else if (dataColumn.Template != null)
                {
                    builder.AddContent(16, dataColumn.Template(item!));
                }
                else
                {
                    var value = FieldAccess.GetValue(item, dataColumn.Field);
                    builder.AddContent(17, string.IsNullOrEmpty(dataColumn.DisplayFormat)
                        ? Convert.ToString(value, CultureInfo.CurrentCulture)
                        : string.Format(CultureInfo.CurrentCulture, dataColumn.DisplayFormat, value));
                }
                break;
        }
        builder.CloseElement();
    }

    private void RenderPager(RenderTreeBuilder builder, int total, int pageCount, ITelerikStringLocalizer? localizer)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "k-pager k-grid-pager");
        builder.AddAttribute(2, "style", "display:flex;gap:.3em;align-items:center;");
        void PageButton(int sequence, string text, int page, bool enabled)
        {
            builder.OpenElement(sequence, "button");
            builder.AddAttribute(sequence + 1, "type", "button");
            builder.AddAttribute(sequence + 2, "class", page == _page && text == page.ToString(CultureInfo.CurrentCulture) ? "k-button k-selected" : "k-button");
            builder.AddAttribute(sequence + 3, "disabled", !enabled);
            builder.AddAttribute(sequence + 4, "onclick", EventCallback.Factory.Create(this, () => { _page = page; }));
            builder.AddContent(sequence + 5, text);
            builder.CloseElement();
        }
        PageButton(3, "\u00ab", 1, _page > 1);
        PageButton(10, "\u2039", _page - 1, _page > 1);
        var first = Math.Max(1, _page - 4);
        for (var page = first; page <= Math.Min(pageCount, first + 9); page++)
        {
            PageButton(20, page.ToString(CultureInfo.CurrentCulture), page, true);
        }
        PageButton(30, "\u203a", _page + 1, _page < pageCount);
        PageButton(40, "\u00bb", pageCount, _page < pageCount);
        var from = total == 0 ? 0 : (_page - 1) * PageSize + 1;
        var to = Math.Min(total, _page * PageSize);
        builder.OpenElement(50, "span");
        builder.AddAttribute(51, "class", "k-pager-info");
        builder.AddContent(52, $"{from} - {to} {localizer.Text("Pager_Of")} {total}");
        builder.CloseElement();
        builder.CloseElement();
    }
}
