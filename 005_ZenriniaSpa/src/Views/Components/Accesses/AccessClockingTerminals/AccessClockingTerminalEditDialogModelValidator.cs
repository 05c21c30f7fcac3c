/*
 * Checks an edited clocking terminal before it is saved. Its code, name and terminal id each go
 * through the shared string rule and then an async uniqueness test. Each uniqueness test reads the
 * current terminal list from the shared clocking-terminal state. It fails when another terminal of
 * the same terminal type already holds the same value.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessClockingTerminals;

public class AccessClockingTerminalEditDialogModelValidator : AbstractValidator<AccessClockingTerminalEditDialogModel>
{
    /// <summary>
    /// Source of the terminal list. Every uniqueness check asks it for the list again, and the
    /// validator keeps no copy of its own.
    /// </summary>
    private readonly ClockingTerminalsSharedStateService _clockingTerminalsState;

    public AccessClockingTerminalEditDialogModelValidator(ClockingTerminalsSharedStateService clockingTerminalsState)
    {
        _clockingTerminalsState = clockingTerminalsState;

        RuleFor(data => data.ClockingTerminal.Code)
           .AddValidateString(true, 100)
           .MustAsync(HasNoDuplicatedCodeAsync)
           .WithMessage(AppStrings.Validation_CodeAlreadyInUse);

        RuleFor(data => data.ClockingTerminal.Name)
           .AddValidateString(true, 100)
           .MustAsync(HasNoDuplicatedNameAsync)
           .WithMessage(AppStrings.Validation_NameAlreadyInUse);

        RuleFor(data => data.ClockingTerminal.TerminalId)
           .AddValidateString(true, 20)
           .MustAsync(HasNoDuplicatedTerminalIdAsync)
           .WithMessage(AppStrings.AccessClockingTerminal_Validation_TerminalIdAlreadyInUse);
    }

    /// <summary>
    /// Ignores the passed value and reads the code from the model. The record's own Id is left out,
    /// so saving an unchanged terminal passes. For example, editing Id 5 with code "A1" fails only
    /// if another terminal of the same type, say Id 7, also has "A1". Strings are compared with ==,
    /// so case counts.
    /// </summary>
    private async Task<bool> HasNoDuplicatedCodeAsync(AccessClockingTerminalEditDialogModel model, string code, CancellationToken cancellationToken)
    {
        IReadOnlyList<ClockingTerminal2> terminals = await _clockingTerminalsState.GetEntitiesAsync();

        return !terminals.Any(o =>
            o.Id != model.ClockingTerminal.Id && o.TerminalType == model.ClockingTerminal.TerminalType && o.Code == model.ClockingTerminal.Code);
    }

    private async Task<bool> HasNoDuplicatedNameAsync(AccessClockingTerminalEditDialogModel model, string name, CancellationToken cancellationToken)
    {
        IReadOnlyList<ClockingTerminal2> terminals = await _clockingTerminalsState.GetEntitiesAsync();

        return !terminals.Any(o =>
            o.Id != model.ClockingTerminal.Id && o.TerminalType == model.ClockingTerminal.TerminalType && o.Name == model.ClockingTerminal.Name);
    }

    /// <summary>
    /// Works like the code check but compares TerminalId. A terminal of another type may share the
    /// same id.
    /// </summary>
    private async Task<bool> HasNoDuplicatedTerminalIdAsync(AccessClockingTerminalEditDialogModel model, string name, CancellationToken cancellationToken)
    {
        IReadOnlyList<ClockingTerminal2> terminals = await _clockingTerminalsState.GetEntitiesAsync();

        return !terminals.Any(o =>
            o.Id != model.ClockingTerminal.Id && o.TerminalType == model.ClockingTerminal.TerminalType &&
            o.TerminalId == model.ClockingTerminal.TerminalId);
    }
}
