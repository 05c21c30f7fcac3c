using FluentValidation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Computation.RecalculationActions;

/// <summary>
/// The rules of the recalculation's formulas: a priority of at least 1 and a description.
/// </summary>
public class RecalculationActionEditDialogModelValidator : AbstractValidator<RecalculationActionEditDialogModel>
{
    public RecalculationActionEditDialogModelValidator()
    {
        RuleFor(data => data.RecalculationAction.Priority).GreaterThan(0)
                        .WithMessage(string.Format(AppStrings.Validation_MinimumValue, 1));

        RuleFor(data => data.RecalculationAction.Description).AddValidateString(true, 100);
    }
}
