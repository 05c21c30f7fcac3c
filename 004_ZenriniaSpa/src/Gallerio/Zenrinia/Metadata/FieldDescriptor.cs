using System.Resources;
using Gallerio.Zenrinia.Data;

namespace Gallerio.Zenrinia.Metadata;

/// <summary>
/// Metadata of one table field: its name, title, data type and format, and where it stands in the
/// default column order and sort of its table.
/// </summary>
public class FieldDescriptor
{
    // 003's DataStrings, keyed "Table_Field"; descriptors give table names in any case ("employees").
    private static readonly ResourceManager Titles = new(DataStrings.ResourceManager.BaseName, typeof(DataStrings).Assembly) { IgnoreCase = true };

    public FieldDescriptor(string name) : this(name, name, FieldDataType.Default)
    {
    }

    public FieldDescriptor(string name, FieldDataType dataType) : this(name, name, dataType)
    {
    }

    public FieldDescriptor(string name, string title) : this(name, title, FieldDataType.Default)
    {
    }

    public FieldDescriptor(string name, string title, FieldDataType dataType)
    {
        Name = name;
        Title = title;
        DataType = dataType;
    }

    public string Name { get; }

    public string Title { get; set; }

    public FieldDataType DataType { get; set; }

    /// <summary>
    /// A .NET format string that overrides the one the data type gives, e.g. "N5".
    /// </summary>
    public string? Format { get; set; }

    public bool CanFilter { get; set; } = true;

    /// <summary>
    /// False keeps the field out of the grid altogether.
    /// </summary>
    public bool UserVisible { get; set; } = true;

    /// <summary>
    /// Position in the default column order; -1 for a field that is not shown by default.
    /// </summary>
    public int ColumnOrder { get; set; } = -1;

    /// <summary>
    /// Position in the default sort; -1 for a field that is not sorted.
    /// </summary>
    public int SortOrder { get; set; } = -1;

    public bool SortAscending { get; set; } = true;

    /// <summary>
    /// The title DataStrings holds for the field under the first of the tables that has one, else the field's name.
    /// </summary>
    internal static string GetTitle(string fieldName, params string?[] tableNames)
    {
        foreach (var tableName in tableNames)
        {
            var title = tableName == null ? null : Titles.GetString(tableName + "_" + fieldName);
            if (!string.IsNullOrEmpty(title))
                return title;
        }

        return fieldName;
    }
}
