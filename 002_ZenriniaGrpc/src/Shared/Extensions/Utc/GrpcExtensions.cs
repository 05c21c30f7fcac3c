using System;
using Google.Protobuf.WellKnownTypes;

namespace Zenrinia.Grpc.Shared.Extensions.Utc
{
    /// <summary>
    /// Points in time on the wire: a local DateTime is sent as UTC and a received timestamp is
    /// shown in local time. DateTime.MinValue stands for "no date" and crosses unchanged.
    /// </summary>
    public static class GrpcExtensions
    {
        public static Timestamp AsTimestampUtc(this DateTime value)
        {
            if (value == DateTime.MinValue)
                return Timestamp.FromDateTime(DateTime.SpecifyKind(value, DateTimeKind.Utc));
            return Timestamp.FromDateTime(value.Kind == DateTimeKind.Unspecified
                ? DateTime.SpecifyKind(value, DateTimeKind.Local).ToUniversalTime()
                : value.ToUniversalTime());
        }

        public static Timestamp? AsTimestampUtc(this DateTime? value)
            => value?.AsTimestampUtc();

        public static DateTime? AsLocalTime(this Timestamp? value)
            => value?.AsLocalTimeNotNull();

        public static DateTime AsLocalTimeNotNull(this Timestamp? value)
        {
            if (value == null)
                return DateTime.MinValue;
            var utc = value.ToDateTime();
            return utc == DateTime.MinValue ? DateTime.MinValue : utc.ToLocalTime();
        }
    }
}
