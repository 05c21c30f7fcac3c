using Gallerio.Zenrinia.Data.Attendance.Totalizers;

namespace Gallerio.Zenrinia.Data.Attendance.AbsenceProofs
{
    /// <summary>
    /// Contains the result of adding one or more proofs of absence that may have generated a totalizer overload.
    /// </summary>
    public class AbsenceProofsCreationResult
    {
        /// <summary>
        /// Indicates whether insertion of absence was canceled.
        /// </summary>
        public bool CreationCancelled { get; set; }

        /// <summary>
        /// Indicates the first totalizer that has caused the ceiling overrun during the insertion process -if not canceled -
        /// </summary>
        public TotalizerLimitsEvaluationResult? FirstTotalizerLimitViolation { get; set; }

        /// <summary>
        /// Empty result: not cancelled and without totalizer limit violations.
        /// </summary>
        public static readonly AbsenceProofsCreationResult EmptyResult = new AbsenceProofsCreationResult();

    }
}
