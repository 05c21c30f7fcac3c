namespace Zenrinia.Commons.Collections;

/// <summary>
/// Turns value-to-label maps (for example an enum's translations) into list items.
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
}
