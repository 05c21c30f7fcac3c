namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// Number helpers for ids and optional values, where 0 stands for "none".
    /// </summary>
    public static class UtilNumber
    {
        public static long? NullIfZero(long value)
        {
            return value == 0 ? null : value;
        }

        public static int? NullIfZero(int value)
        {
            return value == 0 ? null : value;
        }

        public static long ZeroIfNull(long? value)
        {
            return value ?? 0;
        }

        public static int ZeroIfNull(int? value)
        {
            return value ?? 0;
        }

        /// <summary>
        /// The numbers from <paramref name="startNumber"/> to <paramref name="endNumber"/>, both
        /// included; none when the end is before the start.
        /// </summary>
        public static IEnumerable<int> GenerateSequence(int startNumber, int endNumber)
        {
            for (var number = startNumber; number <= endNumber; number++)
                yield return number;
        }
    }
}
