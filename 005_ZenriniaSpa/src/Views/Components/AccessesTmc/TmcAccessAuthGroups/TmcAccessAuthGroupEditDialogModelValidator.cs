/*
 * Checks the dialog's group name. It first applies the shared string rules, then rejects a name
 * that another stored group already uses.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.AccessesTmc;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessAuthGroups;

public class TmcAccessAuthGroupEditDialogModelValidator : AbstractValidator<TmcAccessAuthGroupEditDialogModel>
{
    private readonly TmcAccessAuthGroupsSharedStateService _tmcAccessAuthGroupsState;
    public TmcAccessAuthGroupEditDialogModelValidator(TmcAccessAuthGroupsSharedStateService tmcAccessAuthGroupsState)
    {
        _tmcAccessAuthGroupsState = tmcAccessAuthGroupsState;

        // CascadeMode.Stop runs the async duplicate check only after the string rules have passed.
        RuleFor(data => data.TmcAccessAuthGroup.Name).Cascade(CascadeMode.Stop)
            .AddValidateString()
            .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }
    /// <summary>
    /// The group's own id is excluded, so an existing group can keep its name. A new group has id 0
    /// and is compared against every stored group. Names are compared through
    /// UtilValidation.SameName rather than plain equality.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(TmcAccessAuthGroupEditDialogModel model, string code, CancellationToken cancellationToken)
    {
        return !(await _tmcAccessAuthGroupsState.GetEntitiesAsync()).Any(o =>
            o.Id != model.TmcAccessAuthGroup.Id &&
            UtilValidation.SameName(o.Name, model.TmcAccessAuthGroup.Name));
    }
}
