using System.Reflection;

namespace Gallerio.Zenrinia.Metadata;

/// <summary>
/// Metadata of the table whose rows are of type <typeparamref name="T"/>. A subclass lists the
/// fields, the default column order and the default sort in <see cref="BuildFieldDescriptors"/>.
/// </summary>
public abstract class TableDescriptor<T> : ITableDescriptor
{
    private readonly List<FieldDescriptor> _fields = new();
    private bool _built;

    protected TableDescriptor(string name)
    {
        Name = name;
    }

    /// <summary>
    /// For a table that shares its fields with another: <paramref name="baseTableName"/> names
    /// that table.
    /// </summary>
    protected TableDescriptor(string name, string baseTableName) : this(name)
    {
        BaseTableName = baseTableName;
    }

    public string Name { get; }

    public string? BaseTableName { get; }

    public Type DataType => typeof(T);

    public IReadOnlyList<FieldDescriptor> Fields => _fields;

    /// <summary>
    /// Builds the fields once; later calls keep them.
    /// </summary>
    public void Build()
    {
        if (_built)
            return;

        BuildFieldDescriptors();
        _built = true;
    }

    protected abstract void BuildFieldDescriptors();

    /// <summary>
    /// Adds fields named after properties of <typeparamref name="TSource"/>. A field given without a
    /// data type takes the one its property's type gives, one without a title the title DataStrings
    /// holds for it under this table (or the base table).
    /// </summary>
    protected void AddFields<TSource>(params FieldDescriptor[] fields)
    {
        foreach (var field in fields)
        {
            if (field.Title == field.Name)
                field.Title = FieldDescriptor.GetTitle(field.Name, Name, BaseTableName);

            if (field.DataType == FieldDataType.Default)
            {
                var property = typeof(TSource).GetProperty(field.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null)
                    field.DataType = GetFieldDataType(property.PropertyType);
            }

            _fields.Add(field);
        }
    }

    /// <summary>
    /// Shows the named fields by default, in the given order; every other field is hidden.
    /// </summary>
    protected void SetFieldsOrder(params string[] fieldNames)
    {
        foreach (var field in _fields)
            field.ColumnOrder = Array.IndexOf(fieldNames, field.Name);
    }

    /// <summary>
    /// Sorts by the given fields, the first one first; every other field is unsorted.
    /// </summary>
    protected void SetSortOrder(params FieldSort[] fieldSorts)
    {
        foreach (var field in _fields)
        {
            var index = Array.FindIndex(fieldSorts, o => o.FieldName == field.Name);
            field.SortOrder = index;
            field.SortAscending = index < 0 || fieldSorts[index].SortMode == FieldSortMode.Ascending;
        }
    }

    /// <summary>
    /// The data type a property of the given type is shown as.
    /// </summary>
    internal static FieldDataType GetFieldDataType(Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;

        if (type.IsEnum)
            return FieldDataType.Enum;
        if (type == typeof(bool))
            return FieldDataType.Boolean;
        if (type == typeof(int) || type == typeof(short) || type == typeof(byte))
            return FieldDataType.Int;
        if (type == typeof(long))
            return FieldDataType.Int64;
        if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
            return FieldDataType.Decimal;
        if (type == typeof(DateTime))
            return FieldDataType.DateTime;
        if (type == typeof(DateTimeOffset))
            return FieldDataType.DateTimeOffset;
        if (type == typeof(string))
            return FieldDataType.String;

        return FieldDataType.Default;
    }
}
