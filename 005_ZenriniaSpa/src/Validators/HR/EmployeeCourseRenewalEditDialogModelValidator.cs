/*
 * Requires all three dates of an employee course renewal to be non-empty: renewal date, previous
 * expiry and new expiry. Each one reports the generic required-field message, and NotEmpty also
 * rejects the type's default value.
 */
using FluentValidation;

using Zenrinia.Spa.Model.HR.EmployeeCourses;

using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.HR
{
  /// <summary>
  /// Classe <see cref="EmployeeCourseRenewalEditDialogModelValidator"/>
  /// </summary>
  public class EmployeeCourseRenewalEditDialogModelValidator : AbstractValidator<EmployeeCourseRenewalEditDialogModel>
  {
    public EmployeeCourseRenewalEditDialogModelValidator()
    {
      RuleFor(data => data.EmployeeCourseRenewal.RenewalDate)
        .NotEmpty()
          .WithMessage(AppStrings.Validation_GenericFieldRequired);
      RuleFor(data => data.EmployeeCourseRenewal.PreviousExpiry)
        .NotEmpty()
          .WithMessage(AppStrings.Validation_GenericFieldRequired);
      RuleFor(data => data.EmployeeCourseRenewal.NewExpiry)
        .NotEmpty()
          .WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
  }
}
