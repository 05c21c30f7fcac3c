/*
 * FluentValidation rules for CurrentResult2 that reject an empty IdVoice with the localized
 * causal-entry message.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.Attendance.Dialogs
{
    public class ResultEditDialogCurrentResultValidator : AbstractValidator<CurrentResult2> 
    {
        public ResultEditDialogCurrentResultValidator()
        {
            RuleFor(o => o.IdVoice).NotEmpty().WithMessage(AppStrings.Validation_EnterCausal!);
        }
    }
}
