/*
 * Holds the editable state of an absence request form and validates it with FluentValidation. The
 * model starts on today's date, or is filled from an existing EmployeeRequest2 by splitting its
 * two DateTimes into date parts and time-of-day parts anchored to today. The validator checks
 * required fields, date and time order, total minutes against the time span, the company's notes,
 * time and locking-date settings, and a parental-leave reference when the chosen voice is flagged
 * for parental leave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.AbsenceRequest;

public class AbsenceRequestModel
{
    private DateTime? _dateStart = UtilDateTime.Today;
    /// <summary>
    /// Starts true and is only ever set to false, in the DateStart setter; once false, end date no
    /// longer follows start date.
    /// </summary>
    private bool _datesLinked = true;

    public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<StringValueLabel> FamilyMembers { get; set; } = Enumerable.Empty<StringValueLabel>();
    public long? IdVoice { get; set; }
    public DateTime? DateStart { get => _dateStart; set {
            // Example: start and end are both today and linked, so setting start to tomorrow moves
            // end to tomorrow too. If end was already moved elsewhere, the link breaks and end is
            // left alone from then on.
            if (_datesLinked && DateEnd == _dateStart)
            {
                DateEnd = value;
            }
            else
            {
                _datesLinked = false;
            }
            _dateStart = value;
        }
    }
    public DateTime? DateEnd { get; set; } = UtilDateTime.Today;
    public DateTime TimeStart { get; set; } = UtilDateTime.Today;
    public DateTime TimeEnd { get; set; } = UtilDateTime.Today;
    public int TotalTimeMinutes { get; set; }
    public string Notes { get; set; } = string.Empty;
    public bool OverwritePreceding { get; set; }
    public string ParentalLeaveRef { get; set; } = string.Empty;
    /// <summary>
    /// Set only by the request constructor; when null, the model is a new request, so it counts as
    /// neither cancelled nor read-only.
    /// </summary>
    public EmployeeRequest2? SourceRequest { get; }

    public bool IsCancelled => SourceRequest?.IsCancelled ?? false;

    /// <summary>
    /// Comparing with false keeps a null SourceRequest editable.
    /// </summary>
    public bool IsReadOnly => SourceRequest?.IsEditableFromUser() == false;

    public bool IsForParentalLeave
    {
        get
        {
            if (!IdVoice.HasValue)
            {
                return false;
            }
            // SingleOrDefault throws if two voices share this value; no match yields false below.
            var voice = BaseVoices.Where(o => o.Value.Value == IdVoice.Value).SingleOrDefault();
            return voice?.GetTag<BaseVoice2>()?.ForParentalLeave ?? false;
        }
    }

    public Company2 Company { get; set; }

    public AbsenceRequestModel(Company2 company)
    {
        Company = company;
    }

    public AbsenceRequestModel(Company2 company, EmployeeRequest2 request)
    {
        Company = company;
        // With the link still on and both fields at today, this setter first copies the start date
        // into DateEnd; the next line then overwrites it with the request's own end date.
        DateStart = request.DateTime1.Date;
        DateEnd = request.DateTime2.Date;
        // Only the time of day matters here; anchoring both times to today lets the validator
        // compare them as full DateTimes.
        TimeStart = UtilDateTime.Today.Add(request.DateTime1.TimeOfDay);
        TimeEnd = UtilDateTime.Today.Add(request.DateTime2.TimeOfDay);
        IdVoice = request.IdVoice;
        Notes = request.Notes;
        TotalTimeMinutes = request.Minutes;
        OverwritePreceding = request.OverwritePreceding;
        SourceRequest = request;
    }
}

public class AbsenceRequestModelValidator : AbstractValidator<AbsenceRequestModel>
{
    public AbsenceRequestModelValidator()
    {
        RuleFor(o => o.IdVoice).NotEmpty().WithMessage(AppStrings.Validation_EnterCausal);

        // Total-time checks run only when a start date exists, and the max check only when the
        // required check passed.
        RuleFor(o => o.DateStart).NotEmpty().WithMessage(AppStrings.Validation_EnterDate)
            .DependentRules(() =>
            {
                RuleFor(o => o.TotalTimeMinutes).Must(ValidateTotalTimeRequired).WithMessage(AppStrings.AbsenceRequestValidation_InsertTotalDuration)
                    .DependentRules(() =>
                    {
                        RuleFor(o => o.TotalTimeMinutes).Must(ValidateTotalTimeMaxValue).WithMessage(AppStrings.AbsenceRequestValidation_DurationBeyondTimeInterval);
                    });
            });
        RuleFor(o => o.DateEnd).GreaterThanOrEqualTo(o => o.DateStart)
            .When(o => o.DateStart.HasValue && o.DateEnd.HasValue)
            .WithMessage(AppStrings.Validation_InvalidDatesSequence);
        RuleFor(o => o.TimeStart).Must(ValidateTimeRequired).WithMessage(AppStrings.Validation_TimeRequired);
        // Time order is enforced only when both dates are equal, including when both are null.
        RuleFor(o => o.TimeEnd).GreaterThanOrEqualTo(o => o.TimeStart)
            .When(o => o.DateStart == o.DateEnd)
            .WithMessage(AppStrings.Validation_InvalidTimes);
        RuleFor(o => o.Notes).NotEmpty().When(m => m.Company.AbsenceProofRequestNotesRequired).WithMessage(AppStrings.Validation_EnterComment);
        // Each locking date is checked on its own; the start date must be strictly later than
        // every one that is set.
        When(o => o.Company.EmployeeRequestsLockingDate.HasValue, () =>
        {
            RuleFor(o => o.DateStart).GreaterThan(o => o.Company.EmployeeRequestsLockingDate)
                .WithMessage(AppStrings.Validation_DateInClosedPeriod);
        });
        When(o => o.Company.AttendanceLockingDate.HasValue, () =>
        {
            RuleFor(o => o.DateStart).GreaterThan(o => o.Company.AttendanceLockingDate)
                .WithMessage(AppStrings.Validation_DateInClosedPeriod);
        });
        RuleFor(o => o.ParentalLeaveRef).NotEmpty().When(o => o.IsForParentalLeave).WithMessage(AppStrings.Validation_GenericFieldRequired);
    }

    private bool ValidateTotalTimeRequired(AbsenceRequestModel model, int totalTimeMinutes)
    {
        // Both times at midnight means no time range was given, so no duration is needed.
        if (model.TimeStart.TimeOfDay.TotalMinutes == 0 && model.TimeEnd.TimeOfDay.TotalMinutes == 0)
        {
            return true;
        }
        return totalTimeMinutes > 0;
    }

    private bool ValidateTotalTimeMaxValue(AbsenceRequestModel model, int totalTimeMinutes)
    {
        if (model.TimeStart.TimeOfDay.TotalMinutes == 0 && model.TimeEnd.TimeOfDay.TotalMinutes == 0)
        {
            return true;
        }
        var dtStart = model.TimeStart;
        var dtEnd = model.TimeEnd;
        // An end time earlier than the start crosses midnight: 22:00 to 02:00 becomes 240 allowed
        // minutes.
        if (dtStart > dtEnd)
        {
            dtEnd = dtEnd.AddDays(1);
        }
        var minutes = dtEnd.Subtract(dtStart).TotalMinutes;
        return totalTimeMinutes <= minutes;
    }

    private static bool ValidateTimeRequired(AbsenceRequestModel model, DateTime time)
    {
        // Fails only when the company requires times and both times are at midnight.
        if (!model.Company.AbsenceProofRequestTimeRequired || model.TimeStart.TimeOfDay.TotalMinutes > 0 || model.TimeEnd.TimeOfDay.TotalMinutes > 0)
        {
            return true;
        }
        return false;
    }

}
