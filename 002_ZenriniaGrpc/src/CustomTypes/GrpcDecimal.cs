namespace Zenrinia.Grpc.CustomTypes
{
    /// <summary>
    /// Conversions between decimal and the wire GrpcDecimal (value = Units + Nanos / 10^9, both
    /// parts with the sign of the value). Digits beyond the ninth decimal place are truncated.
    /// </summary>
    public partial class GrpcDecimal
    {
        private const decimal NanoFactor = 1_000_000_000;

        public GrpcDecimal(long units, int nanos)
        {
            Units = units;
            Nanos = nanos;
        }

        public decimal ToDecimal() => this;

        /// <summary>An unset (null) GrpcDecimal reads as zero.</summary>
        public static implicit operator decimal(GrpcDecimal grpcDecimal)
            => grpcDecimal == null ? 0m : grpcDecimal.Units + grpcDecimal.Nanos / NanoFactor;

        public static implicit operator GrpcDecimal(decimal value)
        {
            var units = decimal.ToInt64(decimal.Truncate(value));
            var nanos = decimal.ToInt32((value - units) * NanoFactor);
            return new GrpcDecimal(units, nanos);
        }
    }
}
