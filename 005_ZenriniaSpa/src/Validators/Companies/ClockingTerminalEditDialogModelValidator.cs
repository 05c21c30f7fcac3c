/*
 * Validates the clocking terminal edit dialog against the terminals held in the shared state
 * service. Code and name must each be unique among the other terminals that share the same
 * TerminalType, and the terminal being edited is excluded by its Id. The name also passes the
 * AddValidateString check with arguments true and 100. Codes are compared by plain equality, names
 * through UtilValidation.SameName, and each check fetches the entity list on its own.
 */
using FluentValidation;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Gallerio.Zenrinia.DomainModel.Companies;

using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Companies.Dialogs;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Commons.Util.Validation;

namespace Zenrinia.Spa.Validators.Companies
{
  public class ClockingTerminalEditDialogModelValidator : AbstractValidator<ClockingTerminalEditDialogModel>
  {
    private readonly ClockingTerminalsSharedStateService _clockingTerminalsState;

    public ClockingTerminalEditDialogModelValidator(ClockingTerminalsSharedStateService clockingTerminalsState)
    {
      _clockingTerminalsState = clockingTerminalsState;

      // Code has no required or length rule here, so only uniqueness applies to it. A null code
      // equals another null code of the same type and counts as a duplicate.
      RuleFor(data => data.ClockingTerminal.Code)
        .MustAsync(HasNoDuplicatedCodeAsync)
          .WithMessage(Zenrinia.Spa.Resources.AppStrings.Validation_CodeAlreadyInUse);

      RuleFor(data => data.ClockingTerminal.Name)
        .AddValidateString(true, 100)
          .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(Zenrinia.Spa.Resources.AppStrings.Validation_NameAlreadyInUse);
            
    }

    /// <summary>
    /// Returns true when no other terminal of the same TerminalType has this exact Code; the value
    /// argument is ignored in favour of the model.
    /// </summary>
    private async Task<bool> HasNoDuplicatedCodeAsync(ClockingTerminalEditDialogModel model, string value, CancellationToken cancellationToken)
    {
      var addingTerminals = await _clockingTerminalsState.GetEntitiesAsync();
      var terminals =
       addingTerminals
        .Where(o => o.Id != model.ClockingTerminal.Id)
        .Where(o => o.TerminalType == model.ClockingTerminal.TerminalType)
        .Where(o => o.Code == model.ClockingTerminal.Code)
        .ToList();

      return !terminals.Any();
    }

    private async Task<bool> HasNoDuplicatedNameAsync(ClockingTerminalEditDialogModel model, string value, CancellationToken cancellationToken)
    {
      // Terminals with the same name but a different TerminalType are allowed.
      var addingTerminals = await _clockingTerminalsState.GetEntitiesAsync();
      var terminals =
       addingTerminals
        .Where(o => o.Id != model.ClockingTerminal.Id)
        .Where(o => o.TerminalType == model.ClockingTerminal.TerminalType)
        .Where(o => UtilValidation.SameName(o.Name, model.ClockingTerminal.Name))
        .ToArray();

      return !terminals.Any();
    }
  }
}
