/*
 * FluentValidation validator for the dialog model. Its constructor registers no rules, so
 * validating a model with it reports no errors.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ClockingRoundingIntervals
{
    /// <summary>
    /// Validador del modelo ClockingRoundingIntervalEditDialogModel
    /// </summary>
    public class ClockingRoundingIntervalEditDialogModelValidator : AbstractValidator<ClockingRoundingIntervalEditDialogModel>
    {
        public ClockingRoundingIntervalEditDialogModelValidator()
        {
        }
    }
}
