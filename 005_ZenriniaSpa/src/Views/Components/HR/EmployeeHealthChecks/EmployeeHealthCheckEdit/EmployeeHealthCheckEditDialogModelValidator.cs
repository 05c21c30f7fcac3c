using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckEdit;

/// <summary>
/// A health check needs its date, as an employee event does.
/// </summary>
public class EmployeeHealthCheckEditDialogModelValidator : AbstractValidator<EmployeeHealthCheckEditDialogModel>
{
    public EmployeeHealthCheckEditDialogModelValidator()
    {
        RuleFor(data => data.EmployeeHealthCheck.Date).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
}
