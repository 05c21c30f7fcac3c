namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// An interval from Start to End. Built from times of day, both ends lie on
    /// UtilDateTime.ZeroDateTime.
    /// </summary>
    public class DateTimeRange
    {
        /// <summary>
        /// A range whose start and end are both the zero date.
        /// </summary>
        public static DateTimeRange EmptyRange => new DateTimeRange();

        public DateTimeRange()
            : this(UtilDateTime.ZeroDateTime, UtilDateTime.ZeroDateTime)
        {
        }

        public DateTimeRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTimeRange(TimeSpan startTime, TimeSpan endTime)
            : this(UtilDateTime.ZeroDateTime.Add(startTime), UtilDateTime.ZeroDateTime.Add(endTime))
        {
        }

        /// <summary>
        /// A range from the given time of day to the end of the zero date.
        /// </summary>
        public DateTimeRange(TimeSpan startTime)
            : this(UtilDateTime.ZeroDateTime.Add(startTime), UtilDateTime.ZeroDateTime.AddDays(1).AddTicks(-1))
        {
        }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        /// <summary>
        /// The length of the range, End minus Start.
        /// </summary>
        public TimeSpan Time => End - Start;

        public override string ToString()
        {
            return Start.ToString("g") + " - " + End.ToString("g");
        }
    }
}
