/*
 * Requires an assigned totalizer edit dialog model to have both a totalizer definition id and a
 * begin date, each reported with its own localized message.
 */
using FluentValidation;
using Zenrinia.Spa.Model.Attendance.Totalizers;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.Attendance.Totalizers
{
    public class AssignedTotalizerEditDialogModelValidator : AbstractValidator<AssignedTotalizerEditDialogModel>
    {
        public AssignedTotalizerEditDialogModelValidator() 
        {
            RuleFor(o => o.IdTotalizerDefinition).NotNull().WithMessage(AppStrings.Validation_TotalizerRequired!);

            RuleFor(o => o.BeginDate).NotNull().WithMessage(AppStrings.Validation_DateRequired!);
        }
    }
}
