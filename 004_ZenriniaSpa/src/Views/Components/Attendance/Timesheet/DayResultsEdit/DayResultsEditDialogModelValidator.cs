/*
 * Validates the day results edit dialog before saving, using two model-wide rules.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayResultsEdit;

public class DayResultsEditDialogModelValidator : AbstractValidator<DayResultsEditDialogModel>
{
	public DayResultsEditDialogModelValidator()
	{
		// The property value is ignored; the property only gives the rule a key for its message.
		// The rule fails when any result has value zero and a causal set, unless ForceZeroResult
		// is on.
		RuleFor(o => o.InvalidZeroValues)
			.Must((model, _) => !model.Results.Any(r => r.SourceResult.ResultValue == decimal.Zero && r.SourceResult.IdVoice > 0) || model.ForceZeroResult)
			.WithMessage(AppStrings.DayResultsEditDialog_InvalidZeroValues);

		// Any result whose IdVoice is 0 has no causal and fails the whole model.
		RuleFor(o => o.MissingCausal)
			.Must((model, _) => !model.Results.Any(r=>r.SourceResult.IdVoice ==0))
			.WithMessage(AppStrings.DayResultsEditDialog_MissingCausal);
	}
}
