namespace Gallerio.Zenrinia.Data.Attendance
{
    /// <summary>
    /// Total people data. Results divided by time period (week, month o day)
    /// </summary>
    public class ResultsTotalsData
    {
        /// <summary>
        /// Calculation period. Default month
        /// </summary>
        public ResultTotalPeriodType ResultsPerPeriod { get; set; } = ResultTotalPeriodType.Month;

        /// <summary>
        /// Result totals
        /// </summary>
        public List<ResultTotal> ResultsTotals { get; } = new List<ResultTotal>();

        /// <summary>
        /// Dictionary with the totals for each field
        /// </summary>
        public Dictionary<ResultVoiceItem, decimal> FieldTotals { get; } = new Dictionary<ResultVoiceItem, decimal>();

        /// <summary>
        /// Collection of result voices
        /// </summary>
        public List<ResultVoiceItem> ResultVoices { get; } = new List<ResultVoiceItem>();

    }

    /// <summary>
    /// Periods types.
    /// </summary>
    public enum ResultTotalPeriodType
    {
        /// <summary>
        /// Weekly
        /// </summary>
        Week,
        /// <summary>
        /// Monthly
        /// </summary>
        Month,
        /// <summary>
        /// Daily
        /// </summary>
        Day
    }

    /// <summary>
    /// Store the results of an employee (attendance result) for a period of time (ResultTotalPeriodType)
    /// </summary>
    public class ResultTotal
    {
        /// <summary>
        /// Dictionary with the totals for each field
        /// </summary>
        public Dictionary<ResultVoiceItem, decimal> Totals { get; } = new Dictionary<ResultVoiceItem, decimal>();

        /// <summary>
        /// Employee to which the results belong
        /// </summary>
        public long IdEmployee { get; set; }

        /// <summary>
        /// Date of validity of results (timetable)
        /// </summary>
        public long IdTimetable { get; set; }

        /// <summary>
        /// Period to which the results belong
        /// </summary>
        public int Period { get; set; }

        /// <summary>
        /// Year to which the results belong
        /// </summary>
        public int Year { get; set; }

    }

    /// <summary>
    /// Voices to which the employee totalizes
    /// </summary>
    public class ResultVoiceItem
    {
        /// <summary>
        /// The parameterless constructor leaves Id at 0 and VoiceType at BaseVoice.
        /// </summary>
        public ResultVoiceItem() { }

        public ResultVoiceItem(long id, ResultVoiceType voiceType)
        {
            this.Id = id;
            this.VoiceType = voiceType;
        }

        /// <summary>
        /// Voice item type
        /// </summary>
        public ResultVoiceType VoiceType { get; set; }

        /// <summary>
        /// Voice item identifier
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Equality is by value on type and id, so two separately built items with the same pair
        /// hit the same dictionary entry in Totals and FieldTotals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            return obj is ResultVoiceItem other && other.VoiceType == this.VoiceType && other.Id == this.Id;
        }

        /// <summary>
        /// The hash combines the same two fields used by Equals; changing either property after the
        /// item is a dictionary key makes the entry unreachable.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCode.Combine(this.VoiceType, this.Id);
        }
    }

    /// <summary>
    /// Voice item type
    /// </summary>
    public enum ResultVoiceType
    {
        /// <summary>
        /// Elemento base
        /// </summary>
        BaseVoice,
        /// <summary>
        /// Voce calcolata
        /// </summary>
        ComputedVoice
    }
}
