using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessWeekModels;

/// <summary>
/// Requires a non-empty description, as the access day model does.
/// </summary>
public class AccessWeekModelEditDialogModelValidator : AbstractValidator<AccessWeekModelEditDialogModel>
{
    public AccessWeekModelEditDialogModelValidator()
    {
        RuleFor(data => data.AccessWeekModel.Description)
            .NotEmpty()
            .WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
}
