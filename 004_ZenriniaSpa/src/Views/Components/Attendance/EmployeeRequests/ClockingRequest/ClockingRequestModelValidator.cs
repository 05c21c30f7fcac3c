/*
 * Validates ClockingRequestModel with FluentValidation, requiring a date and a time, notes when
 * the company demands them, and a date after each locking date the company has set.
 */
using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.ClockingRequest
{
    public class ClockingRequestModelValidator : AbstractValidator<ClockingRequestModel>
    {
        public ClockingRequestModelValidator()
        {
            RuleFor(o => o.DateClocking).NotEmpty().WithMessage(AppStrings.Validation_EnterDate);
            RuleFor(o => o.TimeClocking).NotNull().WithMessage(AppStrings.Validation_EnterTime);
            RuleFor(o => o.Notes).NotEmpty().When(m => m.Company.ClockingRequestNotesRequired).WithMessage(AppStrings.Validation_EnterComment);

            When(o => o.Company.EmployeeRequestsLockingDate.HasValue, () =>
            {
                // GreaterThan is strict, so a date equal to the locking date fails: with a locking
                // date on day 10, day 10 is rejected and day 11 accepted.
                RuleFor(o => o.DateClocking).GreaterThan(o => o.Company.EmployeeRequestsLockingDate).WithMessage(AppStrings.Validation_DateInClosedPeriod);
            });

            // Both lock rules run independently when set, so the date must be later than the later
            // of the two.
            When(o => o.Company.AttendanceLockingDate.HasValue, () =>
            {
                RuleFor(o => o.DateClocking).GreaterThan(o => o.Company.AttendanceLockingDate).WithMessage(AppStrings.Validation_DateInClosedPeriod);
            });
        }
    }
}
