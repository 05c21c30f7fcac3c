using System.Collections.ObjectModel;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Extensions;

/// <summary>
/// Helpers for the collections the view models fill.
/// </summary>
public static class ViewModelCollectionsExtensions
{
    /// <summary>
    /// Adds the items one by one, in order.
    /// </summary>
    public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
    {
        foreach (var item in items)
        {
            collection.Add(item);
        }
    }

    /// <summary>
    /// One item per entry, in the dictionary's order: the key as value, the text as label.
    /// </summary>
    public static IEnumerable<ValueLabelItem> ToValueLabels(this IDictionary<int, string> dictionary)
    {
        return dictionary.Select(o => new ValueLabelItem(o.Key, o.Value)).ToArray();
    }

    /// <summary>
    /// The items as untyped value-label items; a missing value becomes 0.
    /// </summary>
    public static IEnumerable<ValueLabelItem> ToValueLabelItems(this IEnumerable<LongValueLabel> items)
    {
        return items.Select(o => new ValueLabelItem(o.Value ?? 0L, o.Label, o.Tag)).ToArray();
    }

    /// <summary>
    /// The items preceded by an empty one (no value, empty text), for an optional choice.
    /// </summary>
    public static IEnumerable<LongValueLabel> AddEmptyItem(this IEnumerable<LongValueLabel> items)
    {
        return items.Prepend(new LongValueLabel(null, string.Empty)).ToArray();
    }
}
