/*
 * Form model for the overtime dialog, holding date, time and total-duration fields that default to
 * today. The company constructor sets MinimumDateTime from the company's overtime acceptance
 * times. The request constructor also loads an existing request, splitting DateTime1 and DateTime2
 * into date parts and today-anchored time parts, which the dialog recombines when saving.
 * DateStart keeps DateEnd in step until the two diverge. The time labels depend on whether the
 * company requires times.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using System;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.OvertimeRequest
{
    public class OvertimeRequestModel
    {
        private DateTime? _dateStart = UtilDateTime.Today;
        /// <summary>
        /// Starts true and turns false once DateStart is assigned while DateEnd differs from it.
        /// Nothing sets it back to true.
        /// </summary>
        private Boolean _datesLinked = true;

        public DateTime? DateEnd { get; set; } = UtilDateTime.Today;
        public DateTime TimeStart { get; set; } = UtilDateTime.Today;
        public DateTime TimeEnd { get; set; } = UtilDateTime.Today;
        public DateTime TotalTime { get; set; } = UtilDateTime.Today;

        public string Notes { get; set; } = string.Empty;

        public OvertimeRequestModel(Company2 company)
        {
            Company = company;
            var acceptanceTimes = company.GetEmployeeRequestsAcceptanceTimes().GetAcceptanceTimesByRequestType(EmployeeRequestType2.Overtime);
            var minimumBackwardsStartTime = acceptanceTimes.BackwardsStartTime;
            // A zero or negative backwards time leaves MinimumDateTime null.
            if (minimumBackwardsStartTime > TimeSpan.Zero)
            {
                // With a backwards time of 48 hours, the minimum is the current moment minus two
                // days.
                MinimumDateTime = UtilDateTime.Now.Subtract(minimumBackwardsStartTime);
            }
        }
        public OvertimeRequestModel(Company2 company, EmployeeRequest2 request) : this(company)
        {
            DateStart = request.DateTime1.Date;
            // A zero end date, which the dialog writes when no end date is set, maps back to null.
            DateEnd = UtilDateTime.IsZeroDate(request.DateTime2) ? null : request.DateTime2.Date;
            // Times are anchored on today, so only their TimeOfDay carries meaning.
            TimeStart = UtilDateTime.Today.Add(request.DateTime1.TimeOfDay);
            TimeEnd = UtilDateTime.Today.Add(request.DateTime2.TimeOfDay);
            IdVoice = request.IdVoice;
            Notes = request.Notes;
            // Stored minutes become a time of day, so 135 gives today 02:15.
            TotalTime = UtilDateTime.Today.AddMinutes(request.Minutes);
            SourceRequest = request;
        }

        public long IdVoice { get; set; }

        public DateTime? MinimumDateTime { get; set; }

        public DateTime? DateStart
        {
            get { return _dateStart; }
            set
            {
                if (_datesLinked)
                {
                    // While linked, a start change drags an equal end date along. If the end was
                    // edited to a different date, the next start change unlinks the dates for good
                    // and leaves the end alone.
                    if (DateEnd == _dateStart)
                    {
                        DateEnd = value;
                    }
                    else
                    {
                        _datesLinked = false;
                    }
                }

                _dateStart = value;
            }
        }

        public EmployeeRequest2 SourceRequest { get; }

        public Boolean IsCancelled => SourceRequest?.IsCancelled ?? false;

        /// <summary>
        /// A new request, with a null SourceRequest, yields false.
        /// </summary>
        public Boolean IsReadOnly => SourceRequest?.IsEditableFromUser() == false;

        public String StartTimeLabel
        {
            get
            {
                return Company.OvertimeRequestTimeRequired
                    ? Resources.AppStrings.OvertimeRequestDialog_StartTime
                    : Resources.AppStrings.OvertimeRequestDialog_StartTimeOptional;
            }
        }

        public String EndTimeLabel
        {
            get
            {
                return Company.OvertimeRequestTimeRequired
                    ? Resources.AppStrings.OvertimeRequestDialog_EndTime
                    : Resources.AppStrings.OvertimeRequestDialog_EndTimeOptional;
            }
        }

        public Company2 Company { get; set; }
    }
}
