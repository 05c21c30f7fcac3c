/*
 * Declares the FluentValidation rules for the due-date edit model. The due-date type must not be
 * empty, which for FluentValidation's NotEmpty means not null and not the type's default value.
 * The expiry date must not be an empty date as judged by UtilDateTime.IsEmptyDate.
 */
namespace Zenrinia.Spa.Views.Components.HR.DueDates;

using FluentValidation;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

/// <summary>
/// Describes an EmployeeDueDateEditDialogModelValidator view model
/// </summary>
public class EmployeeDueDateEditDialogModelValidator : AbstractValidator<EmployeeDueDateEditDialogModel>
{
    public EmployeeDueDateEditDialogModelValidator()
    {
        RuleFor(data => data.EmployeeDueDate.IdDueDateType)
            .NotEmpty()
            .WithMessage(AppStrings.Validation_GenericFieldRequired);

        RuleFor(data => data.EmployeeDueDate.ExpiryDate)
            .Must(o => !UtilDateTime.IsEmptyDate(o))
            .WithMessage(AppStrings.Validation_DateRequired);
    }
}
