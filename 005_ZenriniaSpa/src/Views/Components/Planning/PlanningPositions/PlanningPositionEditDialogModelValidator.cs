using FluentValidation;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningPositions;

/// <summary>
/// Requires a name of at most 100 characters, as the other planning entities do.
/// </summary>
public class PlanningPositionEditDialogModelValidator : AbstractValidator<PlanningPositionEditDialogModel>
{
    public PlanningPositionEditDialogModelValidator()
    {
        RuleFor(data => data.PlanningPosition.Name)
            .AddValidateString(required: true, maxLength: 100);
    }
}
