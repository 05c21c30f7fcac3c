/*
 * Requires a rule type to be selected. NotEmpty fails for null and also for the enum member whose
 * value is 0.
 */
using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningRuleTypeSelection;

public class PlanningRuleTypeSelectionDialogModelValidator : AbstractValidator<PlanningRuleTypeSelectionDialogModel>
{
    public PlanningRuleTypeSelectionDialogModelValidator()
    {
        RuleFor(o => o.SelectedValue).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
}
