using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckAssign;

/// <summary>
/// A health check needs its date, as an employee event does.
/// </summary>
public class EmployeeHealthCheckAssignDialogModelValidator : AbstractValidator<EmployeeHealthCheckAssignDialogModel>
{
    public EmployeeHealthCheckAssignDialogModelValidator()
    {
        RuleFor(data => data.EmployeeHealthCheck.Date).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
}
