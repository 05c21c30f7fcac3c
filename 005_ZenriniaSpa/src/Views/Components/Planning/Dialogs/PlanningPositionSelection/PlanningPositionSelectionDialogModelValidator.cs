/*
 * Requires a position to be chosen. NotEmpty rejects both null and 0, so an id of 0 counts as
 * missing.
 */
using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningPositionSelection;

public class PlanningPositionSelectionDialogModelValidator : AbstractValidator<PlanningPositionSelectionDialogModel>
{
    public PlanningPositionSelectionDialogModelValidator()
    {
        RuleFor(data => data.IdPlanningPositionSelected)
            .NotEmpty().WithMessage(o => AppStrings.Validation_GenericFieldRequired);
    }
}
