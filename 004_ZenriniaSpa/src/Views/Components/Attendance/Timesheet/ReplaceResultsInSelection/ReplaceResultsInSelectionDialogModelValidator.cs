/*
 * Validates the replace dialog: a voice to replace is always required, a new voice is required
 * unless deleting, and two chosen voices must differ.
 */
using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.ReplaceResultsInSelection;

public class ReplaceResultsInSelectionDialogModelValidator : AbstractValidator<ReplaceResultsInSelectionDialogModel>
{
    public ReplaceResultsInSelectionDialogModelValidator()
    {
        RuleFor(o => o.IdVoiceToReplace)
            .NotEmpty()
            .WithMessage(AppStrings.Alert_SelectCausal);

        // With the delete option on, no voice to assign is needed.
        When(o => !o.DeleteResultInsteadOfReplacingIt, () =>
        {
            RuleFor(o => o.IdVoiceToAssign)
                .NotEmpty()
                .WithMessage(AppStrings.ReplaceResultsInSelectionDialog_SelectNewCausalOrDeleteOption);
        });

        // Runs only when both voices are set, so an empty field gets only its NotEmpty message.
        // For example, replace 5 with 5 fails, even when deleting.
        When(o => o.IdVoiceToAssign.HasValue && o.IdVoiceToReplace.HasValue, () =>
        {
            RuleFor(o => o.IdVoiceToAssign)
                .NotEqual(o => o.IdVoiceToReplace)
                .WithMessage(AppStrings.ReplaceResultsInSelectionDialog_TheTwoCausalsMustBeDifferent);
        });
    }
}
