/*
 * Validates the login model through two rules on its ValidationMessage property. The message must
 * be empty, and the user name and password must both be non-blank, with a user name that
 * UserNameParser reports as valid.
 */
using FluentValidation;

using Zenrinia.Spa.Model.Application;
using Zenrinia.Spa.Resources;
using Gallerio.Zenrinia.Util.Application;

namespace Zenrinia.Spa.Validators.Application
{
  public class UserLoginModelValidator : AbstractValidator<UserLoginModel>
  {
    public UserLoginModelValidator()
    {
      RuleFor(data => data.ValidationMessage)
        .Empty()
        .WithMessage(model => model.ValidationMessage)
        .Must(ValidateCredentialsRequired)
        .WithMessage(MainStrings.LoginModelValidation_InvalidCredentials);
    }

    private bool ValidateCredentialsRequired(UserLoginModel model, string value)
    {
      if (string.IsNullOrWhiteSpace(model.UserName) || string.IsNullOrWhiteSpace(model.Password))
      {
        return false;
      }

      // Username validazione formale
      var validUserName = UserNameParser.Parse(model.UserName);
      if (!validUserName.IsValid)
      {
        return false;
      }

      return true;
    }
  }
}
