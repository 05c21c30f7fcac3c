/*
 * Validates the edit dialog model. The user name must pass AddValidateString with true and 40, and
 * no other user in the shared users state may have a name that UtilValidation.SameName reports as
 * equal.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Spa.Views.Components.Administration.Users;

public class UserEditDialogModelValidator : AbstractValidator<UserEditDialogModel>
{
    private readonly UsersSharedStateService _usersState;
    public UserEditDialogModelValidator(UsersSharedStateService usersState)
    {
        _usersState = usersState;

        // Cascade Stop means the async duplicate lookup runs only after the string checks pass.
        RuleFor(data => data.User.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(true, 40)
            .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    private async Task<bool> HasNoDuplicatedNameAsync(UserEditDialogModel model, string name, CancellationToken cancellationToken)
    {
        var users = await _usersState.GetEntitiesAsync();

        // Users with the same Id are skipped, so an edited user does not clash with itself.
        bool existsWithSameName = users
            .Where(o => o.Id != model.User.Id && UtilValidation.SameName(o.Name, model.User.Name))
            .Any();

        return !existsWithSameName;
    }
}
