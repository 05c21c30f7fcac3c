/*
 * FluentValidation rules for the edit dialog. The code and the description each go through the
 * shared string check, with limits of 20 and 100. Each must also not match the same field of a
 * different clocking causal read from shared state. CascadeMode.Stop halts at the first failure,
 * so the async duplicate lookup runs only after the string check has passed.
 */
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Attendance;

namespace Zenrinia.Spa.Views.Components.Attendance.ClockingCausals;

public class ClockingCausalEditDialogModelValidator : AbstractValidator<ClockingCausalEditDialogModel>
{
    /// <summary>
    /// Source of the existing clocking causals used by both duplicate checks.
    /// </summary>
    private readonly ClockingCausalsSharedStateService _clockingCausalsState;

    public ClockingCausalEditDialogModelValidator(ClockingCausalsSharedStateService clockingCausalsState)
    {
        _clockingCausalsState = clockingCausalsState;

        RuleFor(data => data.ClockingCausal.Code)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(true, 20)
            .MustAsync(HasNoDuplicatedCodeAsync)
            .WithMessage(AppStrings.Validation_CodeAlreadyInUse);

        RuleFor(data => data.ClockingCausal.Description)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(true, 100)
            .MustAsync(HasNoDuplicatedDescriptionAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    /// <summary>
    /// Fetches the current list and fails when any entity with a different Id has a code that
    /// UtilValidation.SameName matches. Skipping the entity's own Id lets an edit keep its current
    /// code. A new entity with Id 0 is compared against every stored entity that has a nonzero Id.
    /// </summary>
    private async Task<bool> HasNoDuplicatedCodeAsync(
        ClockingCausalEditDialogModel model, string code, CancellationToken cancellationToken)
    {
        var clockingCausals = await _clockingCausalsState.GetEntitiesAsync();
        return !clockingCausals
            .Any(o => o.Id != model.ClockingCausal.Id && UtilValidation.SameName(o.Code, model.ClockingCausal.Code));
    }

    /// <summary>
    /// Same check as the code rule, applied to Description and paired with the name-in-use message.
    /// </summary>
    private async Task<bool> HasNoDuplicatedDescriptionAsync(
        ClockingCausalEditDialogModel model, string name, CancellationToken cancellationToken)
    {
        var employeeContractTypes = await _clockingCausalsState.GetEntitiesAsync();
        return !employeeContractTypes
            .Any(o => o.Id != model.ClockingCausal.Id &&
                      UtilValidation.SameName(o.Description, model.ClockingCausal.Description));
    }
}
