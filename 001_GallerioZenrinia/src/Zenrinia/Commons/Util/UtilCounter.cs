namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// A counter that hands out consecutive numbers from a starting value.
    /// </summary>
    public class UtilCounter
    {
        private long _value;

        public UtilCounter(long startValue)
        {
            _value = startValue;
        }

        /// <summary>
        /// Returns the current value and moves on to the next one.
        /// </summary>
        public long GetAndIncrement()
        {
            return _value++;
        }
    }
}
