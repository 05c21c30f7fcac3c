using Zenrinia.Commons.Collections;

namespace Zenrinia.Commons.Extensions;

/// <summary>
/// Turns translation maps (value to translated label) into list items.
/// </summary>
public static class TranslationsExtensions
{
    /// <summary>
    /// One item a translation, in the map's order, leaving out the values of
    /// <paramref name="excludeValues"/>.
    /// </summary>
    public static List<TypedValueLabelItem<TValue>> AsTypedValueLabelItems<TValue>(this IDictionary<TValue, string> translations, IEnumerable<TValue>? excludeValues = null)
    {
        return translations
            .Where(o => excludeValues == null || !excludeValues.Contains(o.Key))
            .Select(o => new TypedValueLabelItem<TValue>(o.Key, o.Value))
            .ToList();
    }
}
