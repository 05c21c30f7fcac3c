using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ExemptsAutomaticVoices;

/// <summary>
/// Validador del modelo de datos de <see cref="ExemptsAutomaticVoiceEditDialog"/>.
/// </summary>
public class ExemptsAutomaticVoiceEditDialogModelValidator : AbstractValidator<ExemptsAutomaticVoiceEditDialogModel>
{
    /// <summary>
    /// Configura el validador.
    /// </summary>
    public ExemptsAutomaticVoiceEditDialogModelValidator()
    {
        // NotEmpty on a numeric id rejects the default value zero, so an entry with no voice
        // selected fails validation.
        RuleFor(data => data.ExemptsAutomaticVoice.IdVoiceToGenerate).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
}
