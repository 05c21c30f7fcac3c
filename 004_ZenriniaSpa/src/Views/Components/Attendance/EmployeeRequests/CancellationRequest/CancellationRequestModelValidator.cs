/*
 * Validates CancellationRequestModel with FluentValidation: Notes must be non-empty, so null,
 * empty or whitespace-only text fails, but only when the model's company sets
 * CancellationRequestNotesRequired.
 */
using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.CancellationRequest
{
    public class CancellationRequestModelValidator : AbstractValidator<CancellationRequestModel>
    {
        public CancellationRequestModelValidator()
        {
            RuleFor(o => o.Notes).NotEmpty().When(m => m.Company.CancellationRequestNotesRequired).WithMessage(AppStrings.Validation_EnterComment);
        }
    }
}
