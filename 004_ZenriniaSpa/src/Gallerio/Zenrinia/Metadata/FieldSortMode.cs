namespace Gallerio.Zenrinia.Metadata;

/// <summary>
/// Direction of a field sort.
/// </summary>
public enum FieldSortMode
{
    Ascending,
    Descending
}
