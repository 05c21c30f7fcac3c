/*
 * Checks a variable edit model's name: first the string rules from AddValidateString, then an
 * asynchronous check against all the variables held in VariablesSharedStateService.
 */
using FluentValidation;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Spa.Views.Components.Application.Variables;

/// <summary>
/// Validation rules for <see cref="VariableEditDialogModel"/>: a name, unique among the variables.
/// </summary>
public class VariableEditDialogModelValidator : AbstractValidator<VariableEditDialogModel>
{
    private readonly VariablesSharedStateService _variablesState;

    public VariableEditDialogModelValidator(VariablesSharedStateService variablesState)
    {
        _variablesState = variablesState;

        // With the Stop cascade, once a string rule fails the uniqueness query is not run.
        RuleFor(data => data.Variable.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString()
            .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    private async Task<bool> HasNoDuplicatedNameAsync(VariableEditDialogModel model, string name,
        CancellationToken cancellationToken)
    {
        var allEntities = await _variablesState.GetEntitiesAsync();

        // The variable's own Id is skipped, so saving it under its current name passes; an empty
        // list always passes.
        return !allEntities.Any(
            o => o.Id != model.Variable.Id && UtilValidation.SameName(o.Name, model.Variable.Name));
    }
}
