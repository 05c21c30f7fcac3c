using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.FreeRequest
{
    /// <summary>
    /// The date rules the other employee requests check: a start date and an end not before it.
    /// </summary>
    public class FreeRequestModelValidator : AbstractValidator<FreeRequestModel>
    {
        public FreeRequestModelValidator()
        {
            RuleFor(o => o.DateStart).NotEmpty().WithMessage(AppStrings.Validation_EnterDate);
            RuleFor(o => o.DateEnd).GreaterThanOrEqualTo(o => o.DateStart)
                .When(o => o.DateStart.HasValue && o.DateEnd.HasValue)
                .WithMessage(AppStrings.Validation_InvalidDatesSequence);
        }
    }
}
