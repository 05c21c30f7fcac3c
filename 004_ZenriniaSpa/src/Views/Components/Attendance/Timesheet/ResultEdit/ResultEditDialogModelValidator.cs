/*
 * Validates a single result edit. The causal is required, and the value field that matches the
 * selected voice's unit must be positive unless zero is forced.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;

public class ResultEditDialogModelValidator : AbstractValidator<ResultEditDialogModel>
{
    public ResultEditDialogModelValidator()
    {
        // NotEmpty rejects both null and 0.
        RuleFor(o => o.IdVoice)
            .NotEmpty()
            .WithMessage(AppStrings.Validation_EnterCausal);

        // Only the field for the selected unit is checked, so leftover values in the other fields
        // are ignored. For example, with an hours voice, 0 minutes and force off, this rule fails.
        RuleFor(o => o.ResultValueAsTimeMinutes)
            .GreaterThan(0)
            .When(o => !o.ForceZeroResult && o.SelectedVoiceType == VoiceUnitType2.AsHours)
            .WithMessage(AppStrings.ResultEditDialog_Validation_SetValueOrForceZero);

        RuleFor(o => o.ResultValueAsDays)
            .Must(o => o > 0)
            .When(o => !o.ForceZeroResult && o.SelectedVoiceType == VoiceUnitType2.AsDays)
            .WithMessage(AppStrings.ResultEditDialog_Validation_SetValueOrForceZero);

        RuleFor(o => o.ResultValueAsNumber)
            .Must(o => o > 0)
            .When(o => !o.ForceZeroResult && o.SelectedVoiceType == VoiceUnitType2.Numeric)
            .WithMessage(AppStrings.ResultEditDialog_Validation_SetValueOrForceZero);
    }
}
