using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.AvailabilityRequest;

/// <summary>
/// The date and notes rules the other employee requests check: a start date, an end not before it,
/// notes when the company requires them.
/// </summary>
public class AvailabilityRequestModelValidator : AbstractValidator<AvailabilityRequestModel>
{
    public AvailabilityRequestModelValidator()
    {
        RuleFor(o => o.DateStart).NotEmpty().WithMessage(AppStrings.Validation_EnterDate);
        RuleFor(o => o.DateEnd).GreaterThanOrEqualTo(o => o.DateStart)
            .When(o => o.DateStart.HasValue && o.DateEnd.HasValue)
            .WithMessage(AppStrings.Validation_InvalidDatesSequence);
        RuleFor(o => o.Notes).NotEmpty().When(m => m.Company.AvailabilityRequestNotesRequired).WithMessage(AppStrings.Validation_EnterComment);
    }
}
