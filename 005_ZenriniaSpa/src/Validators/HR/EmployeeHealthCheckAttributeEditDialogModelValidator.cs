/*
 * Requires a sanitary attribute on the employee health check attribute. IdSanitaryAttribute must
 * be non-empty, so null or the type's default value fails with the generic required-field message.
 */
using FluentValidation;

using Zenrinia.Spa.Model.HR.EmployeeHealthChecks;

using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.HR
{
  /// <summary>
  /// Classe <see cref="EmployeeHealthCheckAttributeEditDialogModelValidator"/>
  /// </summary>
  public class EmployeeHealthCheckAttributeEditDialogModelValidator : AbstractValidator<EmployeeHealthCheckAttributeEditDialogModel>
  {
    public EmployeeHealthCheckAttributeEditDialogModelValidator()
    {
      RuleFor(data => data.EmployeeHealthCheckAttribute.IdSanitaryAttribute)
        .NotEmpty()
          .WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
  }
}
