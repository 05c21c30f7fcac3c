using System.Collections.Generic;
using Google.Protobuf.Collections;

namespace Zenrinia.Grpc.Shared.Extensions
{
    public static class MapFieldExtensions
    {
        /// <summary>
        /// Copies the entries of a protobuf map into a new dictionary, so later changes to the one
        /// do not show in the other.
        /// </summary>
        public static Dictionary<TKey, TValue> AsDictionary<TKey, TValue>(this MapField<TKey, TValue> map)
            => new Dictionary<TKey, TValue>(map);
    }
}
