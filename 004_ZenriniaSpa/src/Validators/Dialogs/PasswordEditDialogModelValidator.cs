/*
 * Requires the password dialog's Password to have at least one character, so an empty string fails
 * with the shared minimum-length message.
 */
using FluentValidation;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.Dialogs;

public class PasswordEditDialogModelValidator : AbstractValidator<PasswordEditDialogModel>
{
	public PasswordEditDialogModelValidator()
	{
		RuleFor(o => o.Password).MinimumLength(1).WithMessage(AppStrings.Validation_MinimumLength);
	}
}
