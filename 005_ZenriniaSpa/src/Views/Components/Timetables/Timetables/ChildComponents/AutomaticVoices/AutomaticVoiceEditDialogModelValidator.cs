using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.AutomaticVoices
{
    /// <summary>
    /// Validates the model behind the AutomaticVoiceEditDialog component
    /// </summary>
    public class AutomaticVoiceEditDialogModelValidator : AbstractValidator<AutomaticVoiceEditDialogModel>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AutomaticVoiceEditDialogModelValidator ()
        {
            // Required
            RuleFor (data => data.AutomaticVoice.IdVoiceToGenerate).NotEmpty ().WithMessage (AppStrings.Validation_GenericFieldRequired);
        }
    }
}
