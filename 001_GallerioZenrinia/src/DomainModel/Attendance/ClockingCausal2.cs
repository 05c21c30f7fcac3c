/*
 * Describes a clocking causal: a reason identified by a code within a companies group. It has a
 * type, free-text parameters, optional links to a reclassification schema and a base voice, a
 * numeric value, and flags for how clockings carrying it count in computations, counters and
 * timesheets. Code is normalized with Clocking2.NormalizeCausalCode, so it compares equal to the
 * causal code on clockings.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class ClockingCausal2 : BaseEntity
    {
        /// <summary>
        /// A new causal defaults to the GenerateVoice type with empty description and parameters.
        /// </summary>
        public ClockingCausal2()
        {
            Description = string.Empty;
            Parameters = string.Empty;
            CausalType = ClockingCausalType2.GenerateVoice;
        }

        public long IdCompaniesGroup { get; set; }

        public virtual CompaniesGroup2 CompaniesGroup { get; set; }

        private string _code = string.Empty;
        public string Code
        {
            // The code is normalized on both read and write, the same way as Clocking2.CausalCode.
            get => Clocking2.NormalizeCausalCode(_code);
            set => _code = Clocking2.NormalizeCausalCode(value);
        }

        public string Description { get; set; }

        public string Parameters { get; set; }

        public ClockingCausalType2 CausalType { get; set; }

        public bool DoNotRemoveClockings { get; set; }

        public bool DoNotRemoveFromCounters { get; set; }

        public long IdReclassificationSchema { get; set; }

        public virtual ReclassificationSchema2 ReclassificationSchema { get; set; }

        public long IdBaseVoice { get; set; }

        public virtual BaseVoice2 BaseVoice { get; set; }

        public bool IgnoreForAbsentsPresentsComputation { get; set; }

        public bool DoNotPrintOnTimeSheet { get; set; }

        public bool DoNotShowOnTimeSheet { get; set; }

        public bool IgnoreForComputation { get; set; }

        public decimal Value { get; set; }

        public bool ExcludeFromAbsenceCounters { get; set; }

        public bool ComputeWithoutRounding { get; set; }

        /// <summary>
        /// Returns the code alone when code and description match after trimming; otherwise returns
        /// "Code - Description". For example, code "7" with description "Sick" gives "7 - Sick",
        /// and description "7" gives "7". Description must be non-null; the constructor sets it to
        /// empty.
        /// </summary>
        public string GetDescriptionWithCode()
        {
            string retVal = this.Code;

            if (this.Code.Trim() != this.Description.Trim())
            {
                retVal += " - " + this.Description;
            }

            return retVal;
        }

        public override string ToString()
        {
            return Description;
        }

        public override string GetEntityDescription()
        {
            return this.GetDescriptionWithCode();
        }

        /// <summary>
        /// Only CanteenReservation returns true.
        /// </summary>
        public static bool ClockingCausalTypeRequireImmediateProcessing(ClockingCausalType2 clockingCausalType)
        {
            return clockingCausalType == ClockingCausalType2.CanteenReservation;
        }
    }
}
