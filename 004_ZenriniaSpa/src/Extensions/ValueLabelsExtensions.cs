using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Extensions
{
    /// <summary>
    /// Turns value/label items into the id-to-label maps that grid rows read their labels from, and
    /// value-to-label maps into list items.
    /// </summary>
    public static class ValueLabelsExtensions
    {
        /// <summary>
        /// An item with no value is keyed 0. Two items with the same value make ToDictionary throw.
        /// </summary>
        public static Dictionary<long, string> ToDictionary(this IEnumerable<LongValueLabel> items)
        {
            return items.ToDictionary(o => o.Value.GetValueOrDefault(), o => o.Label);
        }

        /// <summary>
        /// One item a map entry, keeping the map's order (e.g. the months in calendar order).
        /// </summary>
        public static IEnumerable<ValueLabelItem> ToValueLabelsUnsorted<TKey>(this IDictionary<TKey, string> values)
        {
            return values.Select(o => new ValueLabelItem(o.Key!, o.Value)).ToArray();
        }
    }
}
