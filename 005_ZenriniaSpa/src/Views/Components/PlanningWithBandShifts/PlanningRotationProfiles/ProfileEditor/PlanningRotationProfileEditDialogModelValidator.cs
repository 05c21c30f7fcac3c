/*
 * Checks the profile edit dialog model with FluentValidation. The name goes through the shared
 * string rule and must not match another profile's name, and the start date goes through the
 * shared date rule. The duplicate check loads every profile from shared state, compares names with
 * UtilValidation.SameName, and skips the profile being edited by its Id.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.PlanningWithBandShifts;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.ProfileEditor {
    public class PlanningRotationProfileEditDialogModelValidator : AbstractValidator<PlanningRotationProfileEditDialogModel> {
        private readonly PlanningRotationProfilesSharedStateService _planningRotationProfilesState;

        public PlanningRotationProfileEditDialogModelValidator(PlanningRotationProfilesSharedStateService planningRotationProfilesState) {
            _planningRotationProfilesState = planningRotationProfilesState;
            RuleFor(data => data.PlanningRotationProfile.Name).AddValidateString(true, 100)
                .MustAsync(HasNoDuplicatedNameAsync).WithMessage(o => AppStrings.Validation_NameAlreadyInUse);
            RuleFor(data => data.PlanningRotationProfile.StartDate).AddValidateDateDefault(true);
        }

        /// <summary>
        /// This compares model.PlanningRotationProfile.Name, not the name argument. Example: while
        /// editing profile 5 named "Norte", profile 5 itself is skipped and the check passes, but a
        /// profile 7 also named "Norte" makes it fail.
        /// </summary>
        private async Task<bool> HasNoDuplicatedNameAsync(PlanningRotationProfileEditDialogModel model, string name, CancellationToken a) {
            var planningRotationProfiles = await _planningRotationProfilesState.GetEntitiesAsync().ConfigureAwait(false);
            return !planningRotationProfiles.Any(o => o.Id != model.PlanningRotationProfile.Id && UtilValidation.SameName(o.Name, model.PlanningRotationProfile.Name));
        }
    }
}
