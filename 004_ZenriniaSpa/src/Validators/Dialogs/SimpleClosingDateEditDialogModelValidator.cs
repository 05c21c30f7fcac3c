/*
 * Requires a ClosingDate. When it is null, the message lambda ignores the model and returns the
 * fixed enter-date text.
 */
using FluentValidation;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.Dialogs;

public class SimpleClosingDateEditDialogModelValidator : AbstractValidator<SimpleClosingDateEditDialogModel>
{
	public SimpleClosingDateEditDialogModelValidator()
	{
		RuleFor(o => o.ClosingDate).NotNull().WithMessage(o => AppStrings.Validation_EnterDate);
	}
}
