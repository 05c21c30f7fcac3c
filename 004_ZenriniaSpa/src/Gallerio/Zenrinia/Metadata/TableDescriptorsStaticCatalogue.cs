using System.Collections.Concurrent;
using System.Reflection;

namespace Gallerio.Zenrinia.Metadata;

/// <summary>
/// Table descriptors by the type of the rows they describe. Descriptors are registered from an
/// assembly; a type with no registered descriptor gets one listing its public properties.
/// </summary>
public static class TableDescriptorsStaticCatalogue
{
    private static readonly ConcurrentDictionary<Type, ITableDescriptor> Descriptors = new();

    /// <summary>
    /// Registers one instance of every descriptor class of <paramref name="assembly"/> that lies in
    /// <paramref name="namespacePrefix"/> (or below it) and has a constructor without parameters.
    /// </summary>
    public static void RegisterAdditionalDescriptors(Assembly assembly, string namespacePrefix)
    {
        var descriptorTypes = assembly.GetTypes()
            .Where(o => o.IsClass && !o.IsAbstract && typeof(ITableDescriptor).IsAssignableFrom(o))
            .Where(o => o.Namespace != null && (o.Namespace == namespacePrefix || o.Namespace.StartsWith(namespacePrefix + ".")))
            .Where(o => o.GetConstructor(Type.EmptyTypes) != null);

        foreach (var descriptorType in descriptorTypes)
        {
            var descriptor = (ITableDescriptor)Activator.CreateInstance(descriptorType)!;
            Descriptors[descriptor.DataType] = descriptor;
        }
    }

    public static ITableDescriptor GetTableDescriptor<T>()
    {
        return GetTableDescriptor(typeof(T));
    }

    public static ITableDescriptor GetTableDescriptor(Type type)
    {
        return Descriptors.GetOrAdd(type, o => new PropertiesTableDescriptor(o));
    }

    /// <summary>
    /// Descriptor of a type that has none of its own: one field a public readable property of a
    /// simple type, shown in declaration order and sorted by the first, titled from DataStrings by
    /// the type's name or its entity's table (CostCenterDataView, CostCenter2: "CostCenters").
    /// </summary>
    private sealed class PropertiesTableDescriptor : ITableDescriptor
    {
        private readonly List<FieldDescriptor> _fields = new();

        public PropertiesTableDescriptor(Type type)
        {
            DataType = type;
            Name = type.Name;
        }

        public string Name { get; }

        public Type DataType { get; }

        public IReadOnlyList<FieldDescriptor> Fields => _fields;

        public void Build()
        {
            if (_fields.Count > 0)
                return;

            var properties = DataType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(o => o.CanRead && o.GetIndexParameters().Length == 0);

            var tableNames = new List<string?> { DataType.Name };
            for (var type = DataType; type != null && type != typeof(object); type = type.BaseType)
            {
                var entityName = type.Name.Replace("DataView", string.Empty).TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
                tableNames.Add(entityName.EndsWith('y') && !"aeiou".Contains(entityName[^2]) ? entityName[..^1] + "ies" : entityName + "s");
            }

            foreach (var property in properties)
            {
                var dataType = TableDescriptor<object>.GetFieldDataType(property.PropertyType);
                if (dataType == FieldDataType.Default)
                    continue;

                var title = FieldDescriptor.GetTitle(property.Name, tableNames.ToArray());
                _fields.Add(new FieldDescriptor(property.Name, title, dataType) { ColumnOrder = _fields.Count });
            }

            if (_fields.Count > 0)
                _fields[0].SortOrder = 0;
        }
    }
}
