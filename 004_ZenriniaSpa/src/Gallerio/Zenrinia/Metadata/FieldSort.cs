namespace Gallerio.Zenrinia.Metadata;

/// <summary>
/// One key of a table's default sort: a field name and its direction.
/// </summary>
public class FieldSort
{
    public FieldSort(string fieldName, FieldSortMode sortMode = FieldSortMode.Ascending)
    {
        FieldName = fieldName;
        SortMode = sortMode;
    }

    public string FieldName { get; }

    public FieldSortMode SortMode { get; }
}
