/*
 * Holds the state the edit dialog binds to, plus the FluentValidation rule it checks. The model
 * wraps one ComputedVoiceItem2 together with option lists for base voices and computation voice
 * types. The validator limits only the formula length.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.ComputedVoiceItems
{
    using System.Collections.Generic;
    using System.Linq;
    using FluentValidation;
    using Gallerio.Zenrinia.DomainModel.Attendance;
    using Zenrinia.Commons.Collections;
    using Zenrinia.Spa.Resources;
    using Zenrinia.Spa.Util;

    public class ComputedVoiceItemEditDialogModel
    {
        public ComputedVoiceItemEditDialogModel()
        {
            this.ComputedVoiceItem = new ComputedVoiceItem2();
        }

        public ComputedVoiceItemEditDialogModel(ComputedVoiceItem2 item)
        {
            this.ComputedVoiceItem = item;
        }

        /// <summary>
        /// An Id of zero or below counts as new. For example, Id 0 is new and Id 5 is existing.
        /// </summary>
        public bool IsNewEntity => this.ComputedVoiceItem.Id <= 0;

        public ComputedVoiceItem2 ComputedVoiceItem { get; set; }

        /// <summary>
        /// Starts empty so that bindings enumerate nothing until the dialog fills it from shared
        /// state.
        /// </summary>
        public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

        /// <summary>
        /// Each model instance builds its own list from the enum's localized labels.
        /// </summary>
        public IEnumerable<TypedValueLabelItem<ComputationVoiceType2>> ComputationVoiceTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ComputationVoiceType2>(null);
    }

    public class ComputedVoiceItemEditDialogModelValidator : AbstractValidator<ComputedVoiceItemEditDialogModel>
    {
        public ComputedVoiceItemEditDialogModelValidator()
        {
            // A formula of 900 characters passes and one of 901 fails, with the maximum-length
            // message formatted with 900.
            this.RuleFor(data => data.ComputedVoiceItem.Formula)
                .MaximumLength(900)
                .WithMessage(string.Format(AppStrings.Validation_MaximumLength, 900));
        }
    }
}
