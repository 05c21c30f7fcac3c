namespace Gallerio.Zenrinia.Metadata;

/// <summary>
/// Metadata of a table: the fields of the data type whose rows it describes.
/// </summary>
public interface ITableDescriptor
{
    string Name { get; }

    Type DataType { get; }

    IReadOnlyList<FieldDescriptor> Fields { get; }

    void Build();
}
