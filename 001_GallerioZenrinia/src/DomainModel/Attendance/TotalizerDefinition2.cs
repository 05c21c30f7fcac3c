/*
 * Defines a totalizer for a companies group: its code, description and unit, how values and
 * accrued values are computed, proportion and half-day options, and export pay codes. Pay codes
 * come in two sets, 1 and 2. Each set names a code for the computed, remaining,
 * remaining-on-computed, preceding remaining and expected values. The constructor sets arithmetic
 * computation, no accrued computation and empty codes. HasExportPayCode tells whether a chosen set
 * has any code filled in.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class TotalizerDefinition2 : BaseEntity
    {
        #region Constructors and parameters

        public TotalizerDefinition2()
        {
            Code = string.Empty;
            Description = string.Empty;

            ComputationMode = TotalizerComputationMode2.Aritmetic;
            AccruedComputationMode = TotalizerAccruedComputationMode2.DoNotCompute;

            PayCodeComputedValue1 = string.Empty;
            PayCodeComputedValue2 = string.Empty;
            PayCodeExpectedValue1 = string.Empty;
            PayCodeExpectedValue2 = string.Empty;
            PayCodePrecedingRemainingValue1 = string.Empty;
            PayCodePrecedingRemainingValue2 = string.Empty;
            PayCodeRemainingValue1 = string.Empty;
            PayCodeRemainingValue2 = string.Empty;
            PayCodeRemainingOnComputedValue1 = string.Empty;
            PayCodeRemainingOnComputedValue2 = string.Empty;
        }

        #endregion Constructors and parameters

        #region Properties

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }

        public string Code { get; set; }
        public string Description { get; set; }
        public VoiceUnitType2 UnitType { get; set; }

        public TotalizerComputationMode2 ComputationMode { get; set; }
        public TotalizerAccruedComputationMode2 AccruedComputationMode { get; set; }
        public TotalizerProportionMode ProportionMode { get; set; }
        public bool ForceHalfDay { get; set; }

        public bool PrintOnTimesheet { get; set; }

        public string PayCodeComputedValue1 { get; set; }
        public string PayCodeComputedValue2 { get; set; }
        public string PayCodeRemainingValue1 { get; set; }
        public string PayCodeRemainingValue2 { get; set; }
        public string PayCodeRemainingOnComputedValue1 { get; set; }
        public string PayCodeRemainingOnComputedValue2 { get; set; }
        public string PayCodePrecedingRemainingValue1 { get; set; }
        public string PayCodePrecedingRemainingValue2 { get; set; }
        public string PayCodeExpectedValue1 { get; set; }
        public string PayCodeExpectedValue2 { get; set; }

        #endregion Properties

        #region Public help methods

        /// <summary>
        /// Returns true as soon as a requested set has at least one non-blank code among its five,
        /// checking set 1 before set 2. With payCode1 true and only PayCodeRemainingValue1 = "R1",
        /// it returns true. Asking only for set 2 while all five set-2 codes are blank, or asking
        /// for neither set, returns false.
        /// </summary>
        public bool HasExportPayCode(bool payCode1, bool payCode2)
        {
            if (payCode1)
            {
                // The negated AND is true when not all five codes are blank.
                if (!(string.IsNullOrWhiteSpace(PayCodeComputedValue1) &&
                        string.IsNullOrWhiteSpace(PayCodeExpectedValue1) &&
                        string.IsNullOrWhiteSpace(PayCodePrecedingRemainingValue1) &&
                        string.IsNullOrWhiteSpace(PayCodeRemainingValue1) &&
                        string.IsNullOrWhiteSpace(PayCodeRemainingOnComputedValue1)))
                {
                    return true;
                }
            }
            if (payCode2)
            {
                if (!(string.IsNullOrWhiteSpace(PayCodeComputedValue2) &&
                    string.IsNullOrWhiteSpace(PayCodeExpectedValue2) &&
                    string.IsNullOrWhiteSpace(PayCodePrecedingRemainingValue2) &&
                    string.IsNullOrWhiteSpace(PayCodeRemainingValue2) &&
                    string.IsNullOrWhiteSpace(PayCodeRemainingOnComputedValue2)))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Public help methods
    }
}
