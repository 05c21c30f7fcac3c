using System.Reflection;

namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// Copies and compares objects through their public instance properties.
    /// </summary>
    public static class UtilReflection
    {
        public static PropertyInfo[] GetPublicProperties<T>()
        {
            return GetPublicProperties(typeof(T));
        }

        public static PropertyInfo[] GetPublicProperties(object item)
        {
            return GetPublicProperties(item.GetType());
        }

        private static PropertyInfo[] GetPublicProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(o => o.GetIndexParameters().Length == 0)
                .ToArray();
        }

        /// <summary>
        /// The public property with that name, matched without regard to case, or null.
        /// </summary>
        public static PropertyInfo? GetPublicProperty<T>(string propertyName)
        {
            return GetPublicProperties<T>().FirstOrDefault(o => string.Equals(o.Name, propertyName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The value of the named public property (case ignored), or null when the item has no such
        /// property.
        /// </summary>
        public static object? GetPublicPropertyValue(this object item, string propertyName)
        {
            PropertyInfo? property = GetPublicProperties(item).FirstOrDefault(o => string.Equals(o.Name, propertyName, StringComparison.OrdinalIgnoreCase));
            return property?.GetValue(item);
        }

        /// <summary>
        /// The values of the given properties of the entity, by property name.
        /// </summary>
        public static Dictionary<string, object> GetValues(this object entity, IEnumerable<PropertyInfo> properties)
        {
            return properties.ToDictionary(o => o.Name, o => o.GetValue(entity));
        }

        /// <summary>
        /// Copies every public read/write property of the source onto the target where the target
        /// has a writable property of the same name and a compatible type. Without copyNullValues a
        /// null source value leaves the target value as it is.
        /// </summary>
        public static void ShallowCopy(this object source, object target, bool copyNullValues = true)
        {
            if (source == null || target == null)
                return;

            PropertyInfo[] targetProperties = GetPublicProperties(target);
            foreach (PropertyInfo sourceProperty in GetPublicProperties(source))
            {
                if (!sourceProperty.CanRead)
                    continue;

                PropertyInfo? targetProperty = targetProperties.FirstOrDefault(o => o.Name == sourceProperty.Name);
                if (targetProperty == null || !targetProperty.CanWrite || targetProperty.SetMethod?.IsPublic != true)
                    continue;
                if (!targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                    continue;

                object? value = sourceProperty.GetValue(source);
                if (value == null && !copyNullValues)
                    continue;

                targetProperty.SetValue(target, value);
            }
        }

        /// <summary>
        /// A new object of the same type holding the same property values.
        /// </summary>
        public static T ShallowCopy<T>(this T source, bool copyNullValues = true)
        {
            if (source == null)
                return default!;

            object copy = Activator.CreateInstance(source.GetType())!;
            ShallowCopy(source, copy, copyNullValues);
            return (T)copy;
        }

        public static List<T> ShallowCopyCollection<T>(this IEnumerable<T> source)
        {
            return source.Select(o => ShallowCopy(o)).ToList();
        }

        /// <summary>
        /// True when both are null, or both are of the same type and every public readable property
        /// holds equal values.
        /// </summary>
        public static bool ObjectsEquals(object? first, object? second)
        {
            if (ReferenceEquals(first, second))
                return true;
            if (first == null || second == null || first.GetType() != second.GetType())
                return false;

            foreach (PropertyInfo property in GetPublicProperties(first).Where(o => o.CanRead))
            {
                if (!Equals(property.GetValue(first), property.GetValue(second)))
                    return false;
            }
            return true;
        }
    }
}
