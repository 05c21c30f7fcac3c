/*
 * Declares no rules, so every note edit dialog model passes validation.
 */
using FluentValidation;
using Zenrinia.Spa.Model.Dialogs;

namespace Zenrinia.Spa.Validators.Dialogs;

public class NoteEditDialogModelValidator : AbstractValidator<NoteEditDialogModel>
{
	public NoteEditDialogModelValidator()
	{
	}
}
