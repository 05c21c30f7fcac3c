/*
 * Declares the FluentValidation validator for the dialog model, built by an empty parameterless
 * constructor.
 */
using FluentValidation;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ClockingModels
{
    public class ClockingModelEditDialogModelValidator: AbstractValidator<ClockingModelEditDialogModel>
    {
        public ClockingModelEditDialogModelValidator()
        {
            
        }
    }
}
