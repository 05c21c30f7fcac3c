// Stand-in helper of the Telerik UI for Blazor stand-in (namespace Telerik.Blazor.Extensions, which part 004 imports):
// reads and writes the data item fields that the components are bound to by name (TextField, ValueField, Field, ...).
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace Telerik.Blazor.Extensions;

internal static class FieldAccess
{
    /// <summary>Value of a field, by property name or dotted path; dictionaries (ExpandoObject rows) by key.</summary>
    public static object? GetValue(object? item, string? field)
    {
        if (item == null || string.IsNullOrEmpty(field)) return null;
        object? current = item;
        foreach (var part in field.Split('.'))
        {
            if (current == null) return null;
            if (current is IDictionary<string, object?> dictionary)
            {
                current = dictionary.TryGetValue(part, out var value) ? value : null;
                continue;
            }
            var property = current.GetType().GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
            if (property == null) return null;
            current = property.GetValue(current);
        }
        return current;
    }

    public static T? GetValue<T>(object? item, string? field, T? fallback = default)
    {
        var value = GetValue(item, field);
        if (value == null) return fallback;
        if (value is T typed) return typed;
        try
        {
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            return fallback;
        }
    }

    public static string GetText(object? item, string? field) => GetValue(item, field)?.ToString() ?? string.Empty;

    public static bool HasField(object? item, string? field)
    {
        if (item == null || string.IsNullOrEmpty(field)) return false;
        if (item is IDictionary<string, object?> dictionary) return dictionary.ContainsKey(field);
        return FindProperty(item.GetType(), field) != null;
    }

    /// <summary>Type of a field of the given item type; null when it has no such field.</summary>
    public static Type? GetFieldType(Type itemType, string? field) => FindProperty(itemType, field)?.PropertyType;

    public static void SetValue(object item, string field, object? value)
    {
        if (item is IDictionary<string, object?> dictionary)
        {
            dictionary[field] = value;
            return;
        }
        var parts = field.Split('.');
        object? target = item;
        for (var i = 0; i < parts.Length - 1 && target != null; i++)
        {
            target = target.GetType().GetProperty(parts[i])?.GetValue(target);
        }
        var property = target?.GetType().GetProperty(parts[^1]);
        if (property == null || !property.CanWrite) return;
        property.SetValue(target, ConvertTo(value, property.PropertyType));
    }

    /// <summary>Converts a value (often the text of an input) to the given type; empty text gives null/default.</summary>
    public static object? ConvertTo(object? value, Type type)
    {
        var underlying = Nullable.GetUnderlyingType(type);
        var target = underlying ?? type;
        if (value == null || (value is string text && text.Length == 0 && target != typeof(string)))
        {
            return underlying != null || !target.IsValueType ? null : Activator.CreateInstance(target);
        }
        if (target.IsInstanceOfType(value)) return value;
        if (target.IsEnum) return value is string name ? Enum.Parse(target, name) : Enum.ToObject(target, value);
        if (target == typeof(DateTime) && value is string dateText) return DateTime.Parse(dateText, CultureInfo.CurrentCulture);
        if (value is string numberText && target != typeof(string))
        {
            return Convert.ChangeType(numberText, target, CultureInfo.CurrentCulture);
        }
        return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
    }

    /// <summary>A shallow copy, made with the item's own MemberwiseClone, so that edits can be cancelled.</summary>
    public static T ShallowCopy<T>(T item)
    {
        if (item == null) return item;
        var clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic)!;
        return (T)clone.Invoke(item, null)!;
    }

    public static IEnumerable<object> AsObjects(IEnumerable? items) => items == null ? Array.Empty<object>() : items.Cast<object>();

    private static PropertyInfo? FindProperty(Type type, string? field)
    {
        if (string.IsNullOrEmpty(field)) return null;
        PropertyInfo? property = null;
        foreach (var part in field.Split('.'))
        {
            property = type.GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
            if (property == null) return null;
            type = property.PropertyType;
        }
        return property;
    }
}
