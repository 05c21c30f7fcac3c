/*
 * Checks a date-selection dialog model: Date must fall between MinDate and MaxDate inclusive, and
 * must be present unless AllowNullValue is true.
 */
using FluentValidation;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.Dialogs;

public class DateSelectionDialogModelValidator : AbstractValidator<DateSelectionDialogModel>
{
	public DateSelectionDialogModelValidator()
	{
		When(m => !m.AllowNullValue, () =>
		{
			RuleFor(m => m.Date).NotNull().WithMessage(AppStrings.Validation_DateRequired);
		});

		// The two range rules run whatever AllowNullValue is, and their messages show the limit as
		// a short date in the current culture.
		RuleFor(m => m.Date).GreaterThanOrEqualTo(m => m.MinDate).WithMessage(m => string.Format(AppStrings.Validation_MinimumDate, m.MinDate.ToShortDateString()));
		RuleFor(m => m.Date).LessThanOrEqualTo(m => m.MaxDate).WithMessage(m => string.Format(AppStrings.Validation_MaximumDate, m.MaxDate.ToShortDateString()));
	}
}
