/*
 * Validates the user edit dialog: the user name must pass the shared AddValidateString check with
 * arguments true and 100, and must not exactly equal the name of any other user held in the shared
 * state service.
 */
using System.Linq;

using FluentValidation;

using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Application.Dialogs;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Components.Administration.Users;

namespace Zenrinia.Spa.Validators.Application
{
  public class UserEditDialogModelValidator : AbstractValidator<UserEditDialogModel>
  {
    private readonly UsersSharedStateService _usersState;

    public UserEditDialogModelValidator(UsersSharedStateService usersState)
    {
      _usersState = usersState;

      RuleFor(data => data.User.Name)
        .AddValidateString(true, 100)
          .Must(HasNoDuplicatedName)
            .WithMessage(o => Zenrinia.Spa.Resources.AppStrings.Validation_NameAlreadyInUse);
            
    }

    private bool HasNoDuplicatedName(UserEditDialogModel model, string code)
    {
      // The rule is registered with Must, which is synchronous, so the entity task is waited on
      // here and its Result is read. The user whose Id matches the edited user is skipped.
      var addingUsers = _usersState.GetEntitiesAsync();
      addingUsers.Wait();

      var users =
       addingUsers.Result
        .Where(o => o.Id != model.User.Id)
        .Where(o => o.Name == model.User.Name)
        .ToArray();

      return !users.Any();
    }
  }
}
