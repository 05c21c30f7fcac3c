/*
 * Checks an expense entry edit: EntryDate must lie within MinDate and MaxDate inclusive, an
 * expense causal must be chosen, and Description is capped at 500 characters.
 */
using FluentValidation;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntryEdit;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.JobsAndExpenses.Dialogs;

public class ExpenseEntryEditDialogModelValidator : AbstractValidator<ExpenseEntryEditDialogModel>
{
	public ExpenseEntryEditDialogModelValidator()
	{
		RuleFor(o => o.EntryDate).GreaterThanOrEqualTo(o => o.MinDate).WithMessage(o => string.Format(AppStrings.Validation_DateLessThan, o.MinDate));
		RuleFor(o => o.EntryDate).LessThanOrEqualTo(o => o.MaxDate).WithMessage(o => string.Format(AppStrings.Validation_DateGreaterThen, o.MaxDate));
		// NotEmpty also rejects the id's default value, not only null.
		RuleFor(o => o.IdExpenseCausal).NotEmpty().WithMessage(o => string.Format(AppStrings.Validation_FieldRequired, AppStrings.Commons_ExpenseCausal));
		// The 500 limit is repeated in the message argument, so both must change together.
		RuleFor(o => o.Description).MaximumLength(500).WithMessage(o => string.Format(AppStrings.Validation_MaximumLength, 500));
	}
}
