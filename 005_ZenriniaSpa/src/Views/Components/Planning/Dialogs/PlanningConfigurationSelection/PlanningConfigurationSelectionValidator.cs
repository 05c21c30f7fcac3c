/*
 * Declares the single rule checked before the configuration dialog confirms.
 */
using FluentValidation;

using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningConfigurationSelection;

public class PlanningConfigurationSelectionValidator : AbstractValidator<PlanningConfigurationSelectionModel>
{
    public PlanningConfigurationSelectionValidator()
    {
        // NotEmpty on a nullable long rejects both null and 0.
        RuleFor(o => o.IdPlanningConfiguration).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
}
