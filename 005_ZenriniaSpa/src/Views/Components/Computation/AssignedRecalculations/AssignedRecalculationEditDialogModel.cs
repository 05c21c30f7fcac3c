/*
 * Holds the state edited in the assigned-recalculation dialog and checks it with FluentValidation.
 * The model wraps one AssignedRecalculation2 and carries the label lists for the dialog's pickers.
 * It also carries the sibling rows in ExistingItems, which the validator reads to reject a
 * priority that another row already holds.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Computation.AssignedRecalculations;

public class AssignedRecalculationEditDialogModel
{
	#region Constructor and properties

	public AssignedRecalculationEditDialogModel()
	{
		// With no row given, a blank AssignedRecalculation2 is used; its Id stays at the numeric
		// default 0, so IsNewEntity reports true.
		AssignedRecalculation = new AssignedRecalculation2();
	}

	public AssignedRecalculationEditDialogModel(AssignedRecalculation2 item)
	{
		AssignedRecalculation = item;
	}

	public bool IsNewEntity => AssignedRecalculation.Id <= 0;

	public AssignedRecalculation2 AssignedRecalculation { get; set; }

	/// <summary>
	/// Exposes BeginDate as a nullable date for the picker: reads go through GetDateAsNullable and
	/// writes through GetDateAsNotNullable before reaching the entity.
	/// </summary>
	public DateTime? BeginDateManaged
	{
		get => DataModelHelper.GetDateAsNullable(AssignedRecalculation.BeginDate);
		set => AssignedRecalculation.BeginDate = DataModelHelper.GetDateAsNotNullable(value);
	}

	public IEnumerable<AssignedRecalculation2> ExistingItems { get; set; } = Enumerable.Empty<AssignedRecalculation2>();

	public IEnumerable<LongValueLabel> Recalculations { get; set; } = Enumerable.Empty<LongValueLabel>();

	public IEnumerable<TypedValueLabelItem<CompetenceType2>> CompetenceTypes { get; set; } =
		UtilAppLocalization.GetEnumTranslationLabels<CompetenceType2>();

	public IEnumerable<TypedValueLabelItem<PeriodicityType2>> PeriodicityTypes { get; set; } =
		UtilAppLocalization.GetEnumTranslationLabels<PeriodicityType2>();

	public IEnumerable<TypedValueLabelItem<RecalculationResultType2>> RecalculationResultTypes { get; set; } =
		UtilAppLocalization.GetEnumTranslationLabels<RecalculationResultType2>();

	#endregion
}

public class AssignedRecalculationEditDialogModelValidator : AbstractValidator<AssignedRecalculationEditDialogModel>
{
	public AssignedRecalculationEditDialogModelValidator()
	{
		// NotEmpty fails while IdRecalculation still holds its default value, meaning no
		// recalculation was picked.
		RuleFor(data => data.AssignedRecalculation.IdRecalculation).NotEmpty()
			.WithMessage(AppStrings.Validation_GenericFieldRequired);

		RuleFor(data => data.AssignedRecalculation.Priority)
			.Must((model, priority) => PriorityNotDuplicated(model, priority))
			.WithMessage(AppStrings.Validation_ValueAlreadyInUse);
	}

	/// <summary>
	/// Passes when no other row uses the priority; the row being edited is skipped by Id, so saving
	/// it unchanged is allowed. Example: rows with Id 5 priority 1 and Id 6 priority 2; editing Id
	/// 6 at priority 2 passes, while any other Id at priority 2 fails.
	/// </summary>
	private static bool PriorityNotDuplicated(AssignedRecalculationEditDialogModel model, int priority)
	{
		return !model.ExistingItems.Any(o =>
			o.Priority == priority && o.Id != model.AssignedRecalculation.Id);
	}
}
