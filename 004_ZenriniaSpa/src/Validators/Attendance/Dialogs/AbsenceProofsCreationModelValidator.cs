/*
 * Defines FluentValidation rules for the absence proof creation model, each paired with a
 * localized message. The rules on maximum minutes, dates, selected dates and parental leave
 * reference apply only when their When conditions hold, so which fields are required depends on
 * the model's flags and proof type.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;

namespace Zenrinia.Spa.Validators.Attendance.Dialogs
{
    public class AbsenceProofsCreationModelValidator : AbstractValidator<AbsenceProofsCreationModel>
    {
        public AbsenceProofsCreationModelValidator()
        {
            #region Validação absence proof type

            RuleFor(o => o.IdVoice).NotEmpty().WithMessage(AppStrings.Validation_EnterCausal);
            RuleFor(o => o.MaximumTimeMinutes).NotEmpty().When(o => ProofTypeNeedMaxTime(o.AbsenceProofType))
                .WithMessage(AppStrings.Validation_GenericFieldRequired);
            #endregion

            #region Validação definição por intervalo

            RuleFor(o => o.DateStart).NotNull().When(o => o.IsIntervalSelectionEnabled)
                .WithMessage(AppStrings.Validation_EnterDate);
            RuleFor(o => o.DateEnd).NotNull().When(o => o.IsIntervalSelectionEnabled)
                .WithMessage(AppStrings.Validation_EnterDate);
            // The dates are compared only once both are present, so a missing date yields only the
            // NotNull message and no sequence error as well. Equal start and end dates pass.
            RuleFor(o => o.DateEnd).GreaterThanOrEqualTo(o => o.DateStart).When(o => o.DateStart != null && o.DateEnd != null)
                .WithMessage(AppStrings.Validation_InvalidDatesSequence);
            #endregion

            #region Validação definição por datas selecionadas
            RuleFor(o => o.SelectedDates).NotEmpty().When(o => o.IsDatesSelectionEnabled)
                .WithMessage(AppStrings.Validation_SelectOneOrMoreDates);
            #endregion

            #region Validação de parental leave
            RuleFor(o => o.ParentalLeaveRef).NotEmpty().When(o => o.IsForParentalLeave)
                .WithMessage(AppStrings.Validation_GenericFieldRequired);
            #endregion

        }

        /// <summary>
        /// Only the two medical certificate types, for part of the day and for reduced activity,
        /// require MaximumTimeMinutes. Every other value, including values added to the enum later,
        /// falls through to false.
        /// </summary>
        private static bool ProofTypeNeedMaxTime(AbsenceProofType2 proofType)
        {
            return proofType switch
            {
                AbsenceProofType2.MedicalCertificatePortionOfTheDay => true,
                AbsenceProofType2.MedicalCertificateReducedActivity => true,
                _ => false
            };
        }

    }
}
