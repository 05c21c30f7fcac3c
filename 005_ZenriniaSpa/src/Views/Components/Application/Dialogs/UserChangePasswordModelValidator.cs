/*
 * Password-change rules: the old password is required only when AskOldPassword is set, the new one
 * is always required, and the confirmation must equal it.
 */
using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Application.Dialogs;

public class UserChangePasswordModelValidator : AbstractValidator<UserChangePasswordModel>
{
    public UserChangePasswordModelValidator()
    {
        RuleFor(o => o.OldPassword)
            .NotEmpty()
            .When(o => o.AskOldPassword)
            .WithMessage(AppStrings.ChangePasswordValidation_OldPasswordRequired);

        RuleFor(o => o.NewPassword)
            .NotEmpty()
            .WithMessage(AppStrings.ChangePasswordValidation_NewPasswordRequired);

        // The check is skipped when OldPassword is null or whitespace, so a blank old value never
        // raises the "equals old" message.
        RuleFor(o => o.NewPassword)
            .NotEqual(o => o.OldPassword)
            .When(o => !string.IsNullOrWhiteSpace(o.OldPassword))
            .WithMessage(AppStrings.ChangePasswordValidation_NewPasswordEqualsOld);

        RuleFor(o => o.ConfirmPassword)
            .Equal(o => o.NewPassword)
            .WithMessage(AppStrings.ChangePasswordValidation_InvalidConfirmationPassword);
    }
}
