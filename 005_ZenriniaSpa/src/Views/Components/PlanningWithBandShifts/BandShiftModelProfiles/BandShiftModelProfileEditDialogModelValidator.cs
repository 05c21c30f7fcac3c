/*
 * Validates the profile dialog model with FluentValidation. The name is required, at most 100
 * characters and unique among all profiles in the shared state. The start date is required, and
 * the planning unit must be non-empty. Cascade Stop on the name means the async uniqueness lookup
 * runs only after the string checks pass.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.PlanningWithBandShifts;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfiles;

public class BandShiftModelProfileEditDialogModelValidator : AbstractValidator<BandShiftModelProfileEditDialogModel> {
    private readonly BandShiftModelProfilesSharedStateService _shiftModelProfilesStateService;

    public BandShiftModelProfileEditDialogModelValidator(BandShiftModelProfilesSharedStateService shiftModelProfilesStateService) {
        // For the planning unit, NotEmpty rejects the default value, so an id of 0 counts as no
        // unit chosen.
        _shiftModelProfilesStateService = shiftModelProfilesStateService;

        // name ------------------------------------------------------------------------------------
        RuleFor(data => data.BandShiftModelProfile.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString<BandShiftModelProfileEditDialogModel>(required: true, maxLength: 100)
            .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);

        // start date ------------------------------------------------------------------------------
        RuleFor(data => data.BandShiftModelProfile.StartDate)
            .AddValidateDateDefault<BandShiftModelProfileEditDialogModel>(required: true);

        // planning unit ---------------------------------------------------------------------------
        RuleFor(data => data.BandShiftModelProfile.IdPlanningUnit)
            .NotEmpty()
            .WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
 
    /// <summary>
    /// The profile being edited is excluded by Id, so saving it under its unchanged name passes. A
    /// new profile with Id 0 is checked against every loaded profile with a nonzero Id. Names are
    /// matched with UtilValidation.SameName on the model's current name, across all planning units.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(BandShiftModelProfileEditDialogModel model, string name, CancellationToken _) {
        IReadOnlyList<BandShiftModelProfile2> contractTypes = await _shiftModelProfilesStateService.GetEntitiesAsync();

        return !contractTypes.Any(o =>
            o.Id != model.BandShiftModelProfile.Id
            && UtilValidation.SameName(o.Name, model.BandShiftModelProfile.Name)
        );
    }
}
