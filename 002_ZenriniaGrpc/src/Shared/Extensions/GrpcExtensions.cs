using System;
using Google.Protobuf.WellKnownTypes;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Grpc.Model.Jobs;

namespace Zenrinia.Grpc.Shared.Extensions
{
    /// <summary>
    /// Date and time conversions between DateTime and the wire Timestamp.
    /// The NoUtc pair carries calendar dates (and wall-clock date-times) as they are: the local
    /// value is written as if it were UTC and read back unchanged, so no time zone can move a date.
    /// The Utc pair carries points in time: written as UTC, read back as local time
    /// (see <see cref="Utc.GrpcExtensions"/>).
    /// </summary>
    public static class GrpcExtensions
    {
        public static Timestamp AsTimestampNoUtc(this DateTime value)
            => Timestamp.FromDateTime(DateTime.SpecifyKind(value, DateTimeKind.Utc));

        public static Timestamp? AsTimestampNoUtc(this DateTime? value)
            => value?.AsTimestampNoUtc();

        /// <summary>The date part of the timestamp, unshifted; null when the timestamp is unset.</summary>
        public static DateTime? AsDateNoUtc(this Timestamp? value)
            => value?.AsDateNoUtcNotNull();

        /// <summary>The date part of the timestamp, unshifted; DateTime.MinValue when unset.</summary>
        public static DateTime AsDateNoUtcNotNull(this Timestamp? value)
            => value == null ? DateTime.MinValue : DateTime.SpecifyKind(value.ToDateTime(), DateTimeKind.Unspecified).Date;

        /// <summary>Date and time of the timestamp, unshifted; null when the timestamp is unset.</summary>
        public static DateTime? AsDateWithTimeNoUtc(this Timestamp? value)
            => value?.AsDateWithTimeNoUtcNotNull();

        /// <summary>Date and time of the timestamp, unshifted; DateTime.MinValue when unset.</summary>
        public static DateTime AsDateWithTimeNoUtcNotNull(this Timestamp? value)
            => value == null ? DateTime.MinValue : DateTime.SpecifyKind(value.ToDateTime(), DateTimeKind.Unspecified);

        public static Timestamp AsTimestampUtc(this DateTime value)
            => Utc.GrpcExtensions.AsTimestampUtc(value);

        public static Timestamp? AsTimestampUtc(this DateTime? value)
            => Utc.GrpcExtensions.AsTimestampUtc(value);

        public static DateTime? AsLocalTime(this Timestamp? value)
            => Utc.GrpcExtensions.AsLocalTime(value);

        public static DateTime AsLocalTimeNotNull(this Timestamp? value)
            => Utc.GrpcExtensions.AsLocalTimeNotNull(value);

        public static ExpenseApprovalState AsExpenseApprovalState(this ExpenseApprovalState2 value)
            => value switch
            {
                ExpenseApprovalState2.New => ExpenseApprovalState.New,
                ExpenseApprovalState2.Approved => ExpenseApprovalState.Approved,
                ExpenseApprovalState2.Rejected => ExpenseApprovalState.Rejected,
                _ => ExpenseApprovalState.Undefined
            };

        public static ExpenseApprovalState2 AsExpenseApprovalState2(this ExpenseApprovalState value)
            => value switch
            {
                ExpenseApprovalState.Approved => ExpenseApprovalState2.Approved,
                ExpenseApprovalState.Rejected => ExpenseApprovalState2.Rejected,
                _ => ExpenseApprovalState2.New
            };
    }
}
