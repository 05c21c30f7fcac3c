// Stand-in for the grid's columns, command button, state and event types of Telerik UI for Blazor. The columns
// render nothing themselves: they register with the enclosing TelerikGrid, which draws the table.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.DataSource;

namespace Telerik.Blazor.Components;

public class GridCommandEventArgs
{
    /// <summary>The row's item (for Update, the edited copy); null for toolbar buttons.</summary>
    public object Item { get; set; } = default!;
    /// <summary>Set by an OnEdit handler to keep the row from entering edit mode.</summary>
    public bool IsCancelled { get; set; }
}

public class GridCellRenderEventArgs
{
    public object Item { get; set; } = default!;
    /// <summary>Class given to the cell.</summary>
    public string? Class { get; set; }
}

public class GridGroupHeaderTemplateContext
{
    public object? Value { get; set; }
}

/// <summary>Position (Index), visibility and width of one column, in the order the columns are declared.</summary>
public class GridColumnState
{
    public string? Field { get; set; }
    public int Index { get; set; }
    public bool? Visible { get; set; }
    public string? Width { get; set; }
}

public class GridState<TItem>
{
    public ICollection<SortDescriptor> SortDescriptors { get; set; } = new List<SortDescriptor>();
    public ICollection<GroupDescriptor> GroupDescriptors { get; set; } = new List<GroupDescriptor>();
    public ICollection<IFilterDescriptor> FilterDescriptors { get; set; } = new List<IFilterDescriptor>();
    public ICollection<GridColumnState> ColumnStates { get; set; } = new List<GridColumnState>();
    public int? Page { get; set; }
}

/// <summary>What the columns and command buttons see of their grid.</summary>
internal interface IGridHost
{
    void AddColumn(GridColumnBase column);
    void RemoveColumn(GridColumnBase column);
    void ColumnChanged();
    Task RunCommandAsync(string? command, object? item);
}

/// <summary>The grid and, inside a row's command cell, the row's item.</summary>
internal sealed record GridCommandContext(IGridHost Grid, object? Item);

public abstract class GridColumnBase : ComponentBase, IDisposable
{
    [CascadingParameter] internal IGridHost? Grid { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public bool? Visible { get; set; }
    /// <summary>Accepted and ignored: columns keep their width.</summary>
    [Parameter] public bool Resizable { get; set; } = true;

    // The state the grid keeps for the column (GridColumnState): set from the parameters, changed by SetState.
    internal int StateIndex { get; set; }
    internal bool StateVisible { get; set; } = true;
    internal string? StateWidth { get; set; }

    private string? _signature;

    internal virtual string? FieldName => null;

    protected virtual string Signature => $"{Width}|{Visible}";

    protected override void OnInitialized()
    {
        StateVisible = Visible ?? true;
        StateWidth = Width;
        _signature = Signature;
        Grid?.AddColumn(this);
    }

    protected override void OnParametersSet()
    {
        var signature = Signature;
        if (_signature == null || _signature == signature) return;
        _signature = signature;
        StateVisible = Visible ?? true;
        StateWidth = Width;
        Grid?.ColumnChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
    }

    public void Dispose() => Grid?.RemoveColumn(this);
}

public class GridColumn : GridColumnBase
{
    [Parameter] public string? Field { get; set; }
    [Parameter] public string? Title { get; set; }
    /// <summary>Format of the shown value, as in string.Format ("{0:d}").</summary>
    [Parameter] public string? DisplayFormat { get; set; }
    [Parameter] public Type? FieldType { get; set; }
    [Parameter] public bool Sortable { get; set; } = true;
    [Parameter] public bool Groupable { get; set; } = true;
    [Parameter] public bool Filterable { get; set; } = true;
    /// <summary>Accepted and ignored: the filter row offers a text box for every filterable column.</summary>
    [Parameter] public FilterMenuType? FilterMenuType { get; set; }
    /// <summary>DatePicker filters on a day, DateTimePicker on a day too (the filter row edits dates only).</summary>
    [Parameter] public GridFilterEditorType? FilterEditorType { get; set; }
    [Parameter] public ColumnTextAlign? TextAlign { get; set; }
    [Parameter] public bool Editable { get; set; } = true;
    [Parameter] public GridEditorType? EditorType { get; set; }
    [Parameter] public string? HeaderClass { get; set; }
    /// <summary>Keeps the column in view while the others scroll sideways.</summary>
    [Parameter] public bool Locked { get; set; }
    [Parameter] public Action<GridCellRenderEventArgs>? OnCellRender { get; set; }
    [Parameter] public RenderFragment<object>? Template { get; set; }

    internal override string? FieldName => Field;

    protected override string Signature => $"{base.Signature}|{Field}|{Title}";
}

public class GridCheckboxColumn : GridColumnBase
{
    /// <summary>Shows a header checkbox selecting all rows (SelectAllMode All) or the page's rows (Current).</summary>
    [Parameter] public bool SelectAll { get; set; }
    [Parameter] public GridSelectAllMode SelectAllMode { get; set; } = GridSelectAllMode.Current;
    /// <summary>Accepted; header dragging moves columns only when the grid is Reorderable.</summary>
    [Parameter] public bool Reorderable { get; set; } = true;
}

/// <summary>A column of command buttons; the content gets the row's item.</summary>
public class GridCommandColumn : GridColumnBase
{
    [Parameter] public RenderFragment<object>? ChildContent { get; set; }
    [Parameter] public Action<GridCellRenderEventArgs>? OnCellRender { get; set; }
}

/// <summary>
/// A button of the grid's toolbar or of a row's command cell. OnClick gets the row's item. The row commands Edit,
/// Save, Cancel and Delete also do their work in the grid (enter edit mode, raise OnUpdate, leave edit mode, raise
/// OnDelete); other commands are the caller's own.
/// </summary>
public class GridCommandButton : ComponentBase
{
    [CascadingParameter] internal GridCommandContext? Context { get; set; }
    [Parameter] public string? Command { get; set; }
    [Parameter] public EventCallback<GridCommandEventArgs> OnClick { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? Title { get; set; }
    [Parameter] public string? Icon { get; set; }
    [Parameter] public string? IconClass { get; set; }
    /// <summary>Accepted and ignored: only colours the button.</summary>
    [Parameter] public string? ThemeColor { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    private async Task ClickAsync(MouseEventArgs e)
    {
        await OnClick.InvokeAsync(new GridCommandEventArgs { Item = Context?.Item! });
        if (Context != null) await Context.Grid.RunCommandAsync(Command, Context.Item);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", $"k-button k-grid-{Command?.ToLowerInvariant()} {Class}".Trim());
        builder.AddAttribute(3, "title", Title);
        builder.AddAttribute(4, "disabled", !Enabled);
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClickAsync));
        builder.AddEventStopPropagationAttribute(6, "onclick", true);
        builder.OpenRegion(7);
        IconMarkup.Render(builder, Icon, IconClass);
        builder.CloseRegion();
        builder.AddContent(8, ChildContent);
        builder.CloseElement();
    }
}
