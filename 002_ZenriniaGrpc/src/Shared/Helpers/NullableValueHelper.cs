using Google.Protobuf.WellKnownTypes;

namespace Zenrinia.Grpc.Shared.Helpers
{
    /// <summary>
    /// Turns the wire defaults that stand for "no value" into null.
    /// </summary>
    public static class NullableValueHelper
    {
        public static long? NullIfZero(this long? value)
            => value == 0 ? null : value;

        public static long? NullIfZero(this long value)
            => value == 0 ? null : value;

        /// <summary>
        /// An unset timestamp and the zero timestamp (1970-01-01T00:00:00Z, all fields at their
        /// default) both become null.
        /// </summary>
        public static Timestamp? ToNullableTimestamp(this Timestamp? value)
            => value == null || (value.Seconds == 0 && value.Nanos == 0) ? null : value;
    }
}
