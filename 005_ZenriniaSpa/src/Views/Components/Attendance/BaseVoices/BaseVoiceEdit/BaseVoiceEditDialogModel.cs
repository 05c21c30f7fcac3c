/*
 * Wraps a BaseVoice2 entity being edited in a dialog and exposes its fields together with derived
 * flags that tell the view which options apply. The constructor splits the localized unit-type
 * labels into numeric and non-numeric lists once. VoiceUnitTypes returns whichever list fits the
 * current voice type. Setting VoiceType writes straight into the wrapped entity and clears flags
 * that no longer apply, so the entity stays consistent whatever order the user picks options in.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.BaseVoices.BaseVoiceEdit
{
    public class BaseVoiceEditDialogModel
    {
        private readonly BaseVoice2 _baseVoice;

        /// <summary>
        /// Both lists are materialized with ToArray in the constructor, so the label query runs
        /// once rather than on every read of VoiceUnitTypes.
        /// </summary>
        private readonly IEnumerable<TypedValueLabelItem<VoiceUnitType2>> _nonNumericVoiceUnitTypes;
        private readonly IEnumerable<TypedValueLabelItem<VoiceUnitType2>> _numericVoiceUnitTypes;
        public IEnumerable<LongValueLabel> TotalizerDefinitions { get; set; } = Array.Empty<LongValueLabel>();

        public BaseVoiceEditDialogModel(BaseVoice2 baseVoice)
        {
            this._baseVoice = baseVoice;

            var voiceUnitTypeLabels = UtilAppLocalization.GetEnumTranslationLabels<VoiceUnitType2>();
            _nonNumericVoiceUnitTypes = voiceUnitTypeLabels.Where(o => o.Value != VoiceUnitType2.Numeric).ToArray();
            _numericVoiceUnitTypes = voiceUnitTypeLabels.Where(o => o.Value == VoiceUnitType2.Numeric).ToArray();
        }

        public BaseVoice2 BaseVoice => _baseVoice;
        public bool IsNewEntity => _baseVoice.Id == default;
        public bool IsAbsenceVoice => _baseVoice.VoiceType == BaseVoiceType2.Absence;
        public bool IsOvertimeVoice => _baseVoice.VoiceType == BaseVoiceType2.Overtime;

        public IEnumerable<TypedValueLabelItem<VoiceUnitType2>> VoiceUnitTypes => _baseVoice.VoiceType == BaseVoiceType2.Numeric ? _numericVoiceUnitTypes : _nonNumericVoiceUnitTypes;

        #region Data fields

        public BaseVoiceType2 VoiceType
        {
            get => _baseVoice.VoiceType;
            set
            {
                // This is true only when the change crosses the numeric boundary. Absence to
                // Numeric gives true ^ false = true, while Absence to Overtime gives false ^ false
                // = false, so ComputingType is left as it was.
                var typeChanged = value == BaseVoiceType2.Numeric ^ _baseVoice.VoiceType == BaseVoiceType2.Numeric;

                _baseVoice.VoiceType = value;

                // The report flag survives only for Presence and Numeric voices, and every other
                // type clears it.
                if (value != BaseVoiceType2.Presence && value != BaseVoiceType2.Numeric)
                {
                    _baseVoice.PrintOnAttendancesReport = false;
                }

                if (value != BaseVoiceType2.Absence)
                {
                    _baseVoice.UseForAbsenceRequests = false;
                }

                if (value != BaseVoiceType2.Overtime)
                {
                    _baseVoice.UseForOvertimeRequests = false;
                }

                if (typeChanged)
                {
                    // This resets the computing type to a value in the list VoiceUnitTypes now
                    // returns, because a numeric voice offers only Numeric.
                    _baseVoice.ComputingType = value == BaseVoiceType2.Numeric ? VoiceUnitType2.Numeric : VoiceUnitType2.AsHours;
                }

            }
        }
        public bool PrintOnAttendancesReportEnabled => _baseVoice.VoiceType == BaseVoiceType2.Presence;
        public bool UseForAbsenceRequestsEnabled => _baseVoice.VoiceType == BaseVoiceType2.Absence;
        public bool UseForOvertimeRequestsEnabled => _baseVoice.VoiceType == BaseVoiceType2.Overtime;

        #endregion
    }
}
