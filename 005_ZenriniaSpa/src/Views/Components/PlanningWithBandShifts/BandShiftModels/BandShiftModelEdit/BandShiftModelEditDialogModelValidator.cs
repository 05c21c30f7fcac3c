/*
 * Validates the band shift model dialog model: the name is required and must not match another
 * model's name within the same planning unit. Cascade Stop keeps the duplicate lookup from running
 * until the string check passes.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels.BandShiftModelEdit;

public class BandShiftModelEditDialogModelValidator : AbstractValidator<BandShiftModelEditDialogModel> {
    private readonly BandShiftModelsSharedStateService _bandShiftModelsState;

    public BandShiftModelEditDialogModelValidator(BandShiftModelsSharedStateService bandShiftModelsState) {
        _bandShiftModelsState = bandShiftModelsState;

        this.RuleFor(data => data.BandShiftModel.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString<BandShiftModelEditDialogModel>(required: true)
            .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    /// <summary>
    /// Uniqueness is scoped to one planning unit: the same name under a different IdPlanningUnit
    /// passes. The model itself is skipped by Id, so an unchanged name on an existing model does
    /// not count as a duplicate.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(BandShiftModelEditDialogModel model, string name, CancellationToken _) {
        IReadOnlyList<BandShiftModel2> bandShiftModelsState = await _bandShiftModelsState.GetEntitiesAsync();

        return !bandShiftModelsState.Any(o =>
            o.IdPlanningUnit == model.BandShiftModel.IdPlanningUnit
            && o.Id != model.BandShiftModel.Id
            && UtilValidation.SameName(o.Name, model.BandShiftModel.Name)
        );
    }
}
