using System.Collections.Generic;
using Google.Protobuf.Collections;

namespace Zenrinia.Grpc.Shared.Helpers
{
    /// <summary>
    /// Copies between protobuf map fields, which have no setter, and plain dictionaries.
    /// </summary>
    public static class DataMappingHelper
    {
        /// <summary>
        /// Adds every entry of the map to the target dictionary; a key already there is overwritten.
        /// </summary>
        public static void PopulateFromMap<TKey, TValue>(MapField<TKey, TValue> map, IDictionary<TKey, TValue> target)
        {
            foreach (var (key, value) in map)
                target[key] = value;
        }

        /// <summary>
        /// Adds every entry of the source dictionary to the map; a key already there is overwritten.
        /// </summary>
        public static void PopulateMap<TKey, TValue>(MapField<TKey, TValue> map, IDictionary<TKey, TValue> source)
        {
            foreach (var (key, value) in source)
                map[key] = value;
        }
    }
}
