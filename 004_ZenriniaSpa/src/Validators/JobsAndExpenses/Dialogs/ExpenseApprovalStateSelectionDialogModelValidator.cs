/*
 * Requires an approval state to be chosen. NotEmpty rejects null, empty and the default value of
 * SelectedApprovalState's type, so leaving the default in place counts as no choice.
 */
using FluentValidation;
using Zenrinia.Spa.Model.JobsAndExpenses.Dialogs;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.JobsAndExpenses.Dialogs;

public class ExpenseApprovalStateSelectionDialogModelValidator : AbstractValidator<ExpenseApprovalStateSelectionDialogModel>
{
	public ExpenseApprovalStateSelectionDialogModelValidator()
	{
		RuleFor(o => o.SelectedApprovalState).NotEmpty().WithMessage(o => AppStrings.Validation_MustSelectValue);
	}
}
