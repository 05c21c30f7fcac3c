/*
 * Requires a duration. NotEmpty fails on null and on the default value of Minutes' type, not only
 * on missing input.
 */
using FluentValidation;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.Dialogs;

public class TimeQuantityDialogModelValidator : AbstractValidator<TimeQuantityDialogModel>
{
	public TimeQuantityDialogModelValidator()
	{
		RuleFor(o => o.Minutes).NotEmpty().WithMessage(AppStrings.Validation_EnterDuration);
	}
}
