namespace Gallerio.Zenrinia.Data.Attendance.Totalizers
{
    /// <summary>
    /// Data class containing the evaluation result for totalizer limits for certain totalizer and employee
    /// </summary>
    public class TotalizerLimitsEvaluationResult
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TotalizerLimitsEvaluationResult(long idEmployee, long idTotalizerDefinition)
        {
            // The limit counters start at zero, so a new result reports no violations until they
            // are set.
            IdEmployee = idEmployee;
            IdTotalizerDefinition = idTotalizerDefinition;
        }

        /// <summary>
        /// Totaliazer definition identifier
        /// </summary>
        public long IdTotalizerDefinition { get; set; }
        /// <summary>
        /// Employee identifier
        /// </summary>
        public long IdEmployee { get; set; }
        /// <summary>
        /// Returns true if the quota under consideration has exceeded the limits. False otherwise.<para />
        /// A correct evaluation must also, and necessarily, take into account the minutes of carried over quotas. Carry over minutes are computed separetely.
        /// </summary>
        public bool HasLimitsViolations => LimitExceededMinutes > 0 || MaximumExceededMinutes > 0;

        /// <summary>
        /// Static instance with no violations and no rest left.
        /// </summary>
        public static readonly TotalizerLimitsEvaluationResult NoViolationsInstace = new TotalizerLimitsEvaluationResult(0, 0);

        /// <summary>
        /// Minutes by wich the minimum limit has been exceeded.
        /// If RemainingMinutes is less than zero this property will always have a zero value.
        /// </summary>
        public int LimitExceededMinutes { get; set; }
        /// <summary>
        /// Minutes the have not been consumed in the totalizer under consideration.<para />
        /// Can't be less than zero.
        /// </summary>
        public int RemainingMinutes { get; set; }
        /// <summary>
        /// Minutes used by employee that exceeds ceiling.<para />
        /// Can't be less than zero. This property is independent of LimitExceededMinutes
        /// </summary>
        public int MaximumExceededMinutes { get; set; }
    }


}
