/*
 * Validates the export settings: the file name must pass the shared filename rules, and the start
 * date must not come after the end date.
 */
using FluentValidation;
using Zenrinia.Spa.Extensions;
using MainStrings = Zenrinia.Spa.Resources.AppStrings;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanningTimeDistribution;

public class ExportPlanningTimeDistributionDialogModelValidator : AbstractValidator<ExportPlanningTimeDistributionDialogModel>
{
    #region Constructors

    public ExportPlanningTimeDistributionDialogModelValidator()
    {
        RuleFor(data => data.Filename).AddValidateFilename();
        
        // The date order rule is attached to FromDate, so its message appears on that field. Equal
        // dates pass.
        RuleFor(data => data.FromDate)
            .Must((model,_) => model.FromDate <= model.ToDate)
            .WithMessage(MainStrings.Validation_InvalidDatesSequence);
    }
    
    #endregion
}
