/*
 * Checks the name of the expense causal being edited. Because of Cascade Stop, the async duplicate
 * check runs only after the string rules pass. That check loads every entity from the shared state
 * service. It fails when any entity with a different Id has a name that SameName treats as equal.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Views.Bases;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseCausals;

public class ExpenseCausalEditDialogModelValidator : AbstractValidator<ExpenseCausalEditDialogModel>
{
    private readonly ExpenseCausalsSharedStateService _expenseCausalsState;

    public ExpenseCausalEditDialogModelValidator(ExpenseCausalsSharedStateService expenseCausalsState)
    {
        _expenseCausalsState = expenseCausalsState;

        RuleFor(data => data.ExpenseCausal.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(maxLength: 100)
            .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    private async Task<bool> HasNoDuplicatedNameAsync(ExpenseCausalEditDialogModel model, string code, CancellationToken cancellationToken)
    {
        var entities = await _expenseCausalsState.GetEntitiesAsync();

        // Skipping the entity with the same Id lets an edited item keep its own name without being
        // flagged as a duplicate of itself.
        return !entities.Any(o => o.Id != model.ExpenseCausal.Id && UtilValidation.SameName(o.Name, model.ExpenseCausal.Name));
    }
}
