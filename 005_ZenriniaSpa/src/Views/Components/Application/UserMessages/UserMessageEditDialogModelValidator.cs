/*
 * FluentValidation rules for the dialog model: both title and body must be non-empty, and each
 * reports the generic required-field message when blank.
 */
using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Application.UserMessages
{
    public class UserMessageEditDialogModelValidator : AbstractValidator<UserMessageEditDialogModel>
    {
        public UserMessageEditDialogModelValidator()
        {
            RuleFor(data => data.Title).NotEmpty().WithMessage(o => AppStrings.Validation_GenericFieldRequired);
            RuleFor(data => data.Body).NotEmpty().WithMessage(o => AppStrings.Validation_GenericFieldRequired); 
        }
    }
}
