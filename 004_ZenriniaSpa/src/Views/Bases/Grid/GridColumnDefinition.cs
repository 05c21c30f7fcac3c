using Gallerio.Zenrinia.Metadata;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Bases.Grid;

public class GridColumnDefinition
{
    public string Field { get; set; } = string.Empty;

    public string Title { get; set; } = string.Empty;

    public string Width { get; set; } = string.Empty;

    public bool CanResize { get; set; } = true;

    public bool Visible { get; set; } = true;

    // Sort
    public bool CanSort { get; set; } = true;

    /// <summary>
    /// Default for a column not created from metadata.
    /// </summary>
    public int SortOrder { get; set; } = -1;

    public bool SortAscending { get; set; } = true;

    // Group
    public bool CanGroup { get; set; } = true;

    // Filter
    public bool CanFilter { get; set; } = true;

    // Show-Hide
    public bool CanShowHide { get; set; } = true;

    public GridColumnDefinition() { }

    public GridColumnDefinition(string field, string title, string width = null)
    {
        Field = field;
        Title = title;
        // A null width keeps the empty-string default rather than storing null.
        if (width != null)
        {
            Width = width;
        }
    }

    public string DisplayFormat { get; set; }

    public string CustomFormat { get; set; }

    public int ColumnOrder { get; set; }

    public FieldDataType FieldDataType { get; set; }

    public GridColumnAlign? ColumnAlign { get; set; }

    public Func<object, string> ContentGenerator { get; set; }

    public GridColumnTotalType TotalType { get; set; }

    /// <summary>
    ///     Dictionary object containing values for decoding purposes in cases in which the sort column
    ///     to be used is not the column the grid shows.
    ///     If no dictionary item matches the given column value, the original value will be used
    /// </summary>
    public Dictionary<object, object> SortDecodeValues { get; set; }

    /// <summary>
    /// Date, DateTime and Time all map to DateTime; any type not listed, including TimeMs and
    /// Duration, maps to string.
    /// </summary>
    public Type GetFieldType() =>
        FieldDataType switch
        {
            FieldDataType.Boolean  => typeof(bool),
            FieldDataType.Decimal  => typeof(decimal),
            FieldDataType.Date     => typeof(DateTime),
            FieldDataType.DateTime => typeof(DateTime),
            FieldDataType.Int64    => typeof(long),
            FieldDataType.Time     => typeof(DateTime),
            _                      => typeof(string)
        };
}
