/*
 * Rejects a Name shorter than three characters, reporting the shared minimum-length message.
 */
using FluentValidation;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.Dialogs;

public class NameEditDialogModelValidator : AbstractValidator<NameEditDialogModel>
{
	public NameEditDialogModelValidator()
	{
		RuleFor(o => o.Name).MinimumLength(3).WithMessage(AppStrings.Validation_MinimumLength);
	}
}
