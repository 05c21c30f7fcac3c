/*
 * Holds the editable state of a free employee request form, either blank with today's dates or
 * filled from an existing request. The start-date setter drags the end date along while the two
 * match, and stops for good once they differ. Read-only and cancelled flags come from the source
 * request, and the unit type is looked up from the loaded base voices.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.FreeRequest {
    public class FreeRequestModel {
        private DateTime? _dateStart = UtilDateTime.Today;
        /// <summary>
        /// Stays true until a start-date change finds DateEnd already differing from the old start,
        /// then never resets.
        /// </summary>
        private bool _datesLinked = true;

        public FreeRequestModel(Company2 company) {
            Company = company;
        }

        public FreeRequestModel(Company2 company, EmployeeRequest2 request) {
            Company = company;
            // Runs before DateEnd is set, so linking copies the start date into the default end,
            // which the next line then overwrites.
            DateStart = request.DateTime1.Date;
            DateEnd = UtilDateTime.IsZeroDate(request.DateTime2) ? null : request.DateTime2.Date;
            // Only the time of day is kept, moved onto today's date.
            TimeStart = UtilDateTime.Today.Add(request.DateTime1.TimeOfDay);
            TimeEnd = UtilDateTime.Today.Add(request.DateTime2.TimeOfDay);
            Notes = request.Notes;
            SourceRequest = request;
            RequestSubtype = request.GetFreeRequestSubtype();
            IdVoice = UtilNumber.NullIfZero(request.IdVoice);
            Minutes = request.Minutes;
        }

        public DateTime? DateStart {
            get => _dateStart;
            set {
                if (_datesLinked) {
                    // With start and end both on day 5, setting start to day 8 moves end to day 8
                    // too.
                    if (DateEnd == _dateStart) {
                        DateEnd = value;
                    } else {
                        _datesLinked = false;
                    }
                }

                _dateStart = value;
            }
        }

        public DateTime? DateEnd { get; set; } = UtilDateTime.Today;
        public DateTime TimeStart { get; set; } = UtilDateTime.Today;
        public DateTime TimeEnd { get; set; } = UtilDateTime.Today;
        public string Notes { get; set; } = string.Empty;
        public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();
        public IEnumerable<TypedValueLabelItem<FreeRequestSubtype>> RequestSubtypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<FreeRequestSubtype>();
        public FreeRequestSubtype RequestSubtype { get; set; }
        public EmployeeRequest2? SourceRequest { get; }
        public long? IdVoice { get; set; }
        public decimal Minutes { get; set; }
        public bool IsCancelled => SourceRequest?.IsCancelled ?? false;
        /// <summary>
        /// False when there is no source request.
        /// </summary>
        public bool IsReadOnly => SourceRequest?.IsEditableFromUser() == false;

        /// <summary>
        /// Default when no voice matches; the cast requires each matching Tag to be a BaseVoice2.
        /// </summary>
        public VoiceUnitType2 SelectedVoiceUnitType =>
            BaseVoices.Where(o => o.Value == IdVoice)
                .Select(o => ((BaseVoice2)o.Tag).ComputingType)
                .SingleOrDefault();

        public Company2 Company { get; set; }
    }
}
