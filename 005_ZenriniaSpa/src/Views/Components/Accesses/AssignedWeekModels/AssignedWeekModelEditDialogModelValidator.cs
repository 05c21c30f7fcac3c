/*
 * Rules the edit dialog checks before saving: an access week model must be set, the number must be
 * non-zero, and the number must not be one the dialog model lists as used by other rows.
 */
using System.Linq;
using FluentValidation;

namespace Zenrinia.Spa.Views.Components.Accesses.AssignedWeekModels
{
	public class AssignedWeekModelEditDialogModelValidator : AbstractValidator<AssignedWeekModelEditDialogModel>
    {
	    public AssignedWeekModelEditDialogModelValidator()
	    {
			RuleFor(data => data.AssignedWeekModel.IdAccessWeekModel).NotEmpty()
				.WithMessage(Resources.AppStrings.Validation_GenericFieldRequired);

		    RuleFor(data => data.AssignedWeekModel.Number).NotEmpty().WithMessage(Resources.AppStrings.Validation_GenericFieldRequired);

			RuleFor(data => data.AssignedWeekModel.Number)
				.Must(NumberNotInUse).WithMessage(Resources.AppStrings.Validation_NumberAlreadyInUse);
	    }

	    /// <summary>
	    /// Example: with NumbersInUse {1, 3}, 3 fails and 2 passes; an empty set accepts any
	    /// number.
	    /// </summary>
	    private static bool NumberNotInUse(AssignedWeekModelEditDialogModel model, int number)
	    {
		    return !model.NumbersInUse.Contains(number);
	    }
	}
}
