/*
 * Defines FluentValidation rules for the edit dialog, each gated by a When clause on the dialog's
 * current mode.
 */
using FluentValidation;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using MainStrings = Zenrinia.Spa.Resources.MainStrings;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseEdit;

public class EmployeeCourseEditDialogModelValidator : AbstractValidator<EmployeeCourseEditDialogModel>
{
    public EmployeeCourseEditDialogModelValidator()
    {
        // A completion date is required only in single-session mode, checked with IsEmptyDate.
        RuleFor(data => data.CompletionDateValue)
            .Must(date => !date.IsEmptyDate())
            .When(data => !data.HasMultipleSessions)
            .WithMessage(AppStrings.Validation_GenericFieldRequired);

        // Rejects multi-session mode while the session list is empty.
        RuleFor(data => data.HasMultipleSessions)
            .NotEqual(true)
            .When(data => !data.Sessions.Any())
            .WithMessage(MainStrings.EmployeeCourse_Validation_AddAtLeastOneSession);

        // An expiry date is required only when the user-defined expiry flag is set.
        RuleFor(data => data.EmployeeCourse.ExpiryDate)
            .Must(date => !date.IsEmptyDate())
            .When(data => data.UserDefinedExpiryDateValue)
            .WithMessage(_ => AppStrings.Validation_GenericFieldRequired);
    }
}
