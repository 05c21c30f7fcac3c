/*
 * Requires the course session's Minutes to be non-empty and reports the generic required-field
 * message. NotEmpty rejects null and the property type's default value.
 */
using FluentValidation;

using Zenrinia.Spa.Model.HR.EmployeeCourses;

using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.HR
{
  /// <summary>
  /// Classe <see cref="EmployeeCourseSessionEditDialogModelValidator"/>
  /// </summary>
  public class EmployeeCourseSessionEditDialogModelValidator : AbstractValidator<EmployeeCourseSessionEditDialogModel>
  {
    public EmployeeCourseSessionEditDialogModelValidator()
    {
      RuleFor(data => data.EmployeeCourseSession.Minutes)
        .NotEmpty().
          WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
  }
}
