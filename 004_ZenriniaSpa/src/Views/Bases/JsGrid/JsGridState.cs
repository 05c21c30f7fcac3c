/*
 * View state of a grid: ordered visible columns, sorted fields, grouped fields and whether the
 * group area is shown. Each collection starts empty rather than null.
 */
namespace Zenrinia.Spa.Views.Bases.JsGrid;

public class JsGridState
{
    public IEnumerable<ColumnSettings> OrderedVisibleFields { get; set; } = Enumerable.Empty<ColumnSettings>();

    public IEnumerable<SortedField> SortedFields { get; set; } = Enumerable.Empty<SortedField>();

    public IEnumerable<string> GroupedFields { get; set; } = Enumerable.Empty<string>();
    
    public bool ShowGroupArea { get; set; }
}

public class SortedField
{
    public string Field { get; set; } = string.Empty;

    /// <summary>
    /// Sorting is a free string that defaults to the text Ascending.
    /// </summary>
    public string Sorting { get; set; } = "Ascending";
}
