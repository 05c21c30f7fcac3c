namespace Zenrinia.Commons.Collections;

/// <summary>
/// Turns value-to-label maps (for example an enum's translations) and typed items into list items.
/// </summary>
public static class ValueLabelsDictionaryExtensions
{
    /// <summary>
    /// One item a map entry, in the map's order, labelled with the entry's value.
    /// </summary>
    public static TypedValueLabelItem<TValue>[] ToTypedValueLabels<TValue, TLabel>(this IDictionary<TValue, TLabel> labels)
    {
        return labels
            .Select(o => new TypedValueLabelItem<TValue>(o.Key, o.Value?.ToString() ?? string.Empty))
            .ToArray();
    }

    /// <summary>
    /// The same items with their values boxed, in the same order.
    /// </summary>
    public static ValueLabelItem[] ToValueLabels<TValue>(this IEnumerable<TypedValueLabelItem<TValue>> items)
    {
        return items.Select(o => new ValueLabelItem(o.Value!, o.Label, o.Tag)).ToArray();
    }
}
