/*
 * Checks the company settings edit dialog before saving: the company name is required, and each
 * clocking file format slot set to Custom needs a custom format selected, reported with the same
 * message for both slots.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Companies.CompanySettings
{
    /// <summary>
    /// Validador de datos de entrada para el diálogo de edición de opciones de empresa
    /// </summary>
    public class CompanySettingsEditDialogModelValidator : AbstractValidator<CompanySettingsEditDialogModel>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CompanySettingsEditDialogModelValidator()
        {
            RuleFor(data => data.Company.Name).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);

            // Applied only when the first slot is Custom; the model resets the stored id when
            // another format is chosen, so other formats never need one.
            RuleFor(data => data.IdClockingCustomFormat1)
                .NotNull()
                .WithMessage(MainStrings.CompanySettingsEdiDialog_Validation_SelectCustomFormat)
                .When(data => data.Company.ClockingsFileFormat == ClockingsFileFormat2.Custom);

            RuleFor(data => data.IdClockingCustomFormat2)
                .NotNull()
                .WithMessage(MainStrings.CompanySettingsEdiDialog_Validation_SelectCustomFormat)
                .When(data => data.Company.ClockingsFileFormat2 == ClockingsFileFormat2.Custom);
        }
    }
}
