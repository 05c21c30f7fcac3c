/*
 * Validates the course assignment form. A course is always required. The completion date is
 * required only in single-session mode. Multiple-session mode needs at least one session. A
 * user-defined expiry date must not be empty.
 */
using System.Linq;
using FluentValidation;
using Zenrinia.Commons.Util;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseAssign
{
    public class EmployeeCourseAssignDialogModelValidator : AbstractValidator<EmployeeCourseAssignDialogModel>
    {
        public EmployeeCourseAssignDialogModelValidator()
        {
            RuleFor(data => data.IdSelectedCourse)
                .NotEmpty()
                .WithMessage(AppStrings.Validation_GenericFieldRequired);

            // For example, with HasMultipleSessions false and no completion date this reports the
            // field as required. With the flag true the rule is skipped.
            RuleFor(data => data.CompletionDateValue)
                .Must(date => UtilDateTime.IsEmptyDate(date) == false)
                .When(data => data.HasMultipleSessions == false)
                .WithMessage(AppStrings.Validation_GenericFieldRequired);

            // The error is attached to the flag itself: it fires when the flag is true while
            // Sessions is empty.
            RuleFor(data => data.HasMultipleSessions)
                .NotEqual(true)
                .When(data => data.Sessions.Any() == false)
                .WithMessage(Resources.MainStrings.EmployeeCourse_Validation_AddAtLeastOneSession);

            // La fecha de caducidad es personalizada pero no se ha indicado
            RuleFor(data => data.CourseModel.ExpiryDate)
                .Must(date => UtilDateTime.IsEmptyDate(date) == false)
                .When(data => data.UserDefinedExpiryDateValue)
                .WithMessage(o => AppStrings.Validation_GenericFieldRequired);
        }
    }
}
