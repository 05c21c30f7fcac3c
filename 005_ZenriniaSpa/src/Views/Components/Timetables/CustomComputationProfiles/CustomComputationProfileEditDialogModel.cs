/*
 * Holds the edit dialog's data (a profile and its items) and validates it with FluentValidation.
 * The validator checks the profile name against the other profiles held by the shared profile
 * state, so a name already used by another profile is rejected. The shared state is passed to the
 * constructor, and each name check reads the current entity list from it.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Timetables;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Timetables;

namespace Zenrinia.Spa.Views.Components.Timetables.CustomComputationProfiles
{
    public class CustomComputationProfileEditDialogModel
    {
        public CustomComputationProfileEditDialogModel()
        {
            CustomComputationProfile = new ();
            CustomComputationProfileItems = Enumerable.Empty<CustomComputationProfileItem>();
        }
        
        public CustomComputationProfileEditDialogModel(CustomComputationProfile customComputationProfile, IEnumerable<CustomComputationProfileItem> customComputationProfileItems)
        {
            CustomComputationProfile = customComputationProfile;
            CustomComputationProfileItems = customComputationProfileItems;
        }

        public CustomComputationProfile CustomComputationProfile { get; set; }
        public IEnumerable<CustomComputationProfileItem> CustomComputationProfileItems { get; set; }
        
        /// <summary>
        /// True only while the profile has no stored Id, which is zero.
        /// </summary>
        public bool IsNewEntity => CustomComputationProfile.Id == 0;
    }

    public class CustomComputationProfileEditDialogModelValidator : AbstractValidator<CustomComputationProfileEditDialogModel>
    {
        private readonly CustomComputationProfilesSharedStateService _customComputationProfilesState;
        
        public CustomComputationProfileEditDialogModelValidator(CustomComputationProfilesSharedStateService customComputationProfilesState)
        {
            _customComputationProfilesState = customComputationProfilesState;

            // CascadeMode.Stop runs the async duplicate check only after the string rules pass, so
            // an empty or over-long name never triggers a lookup in the profile list.
            RuleFor(data => data.CustomComputationProfile.Name)
                .Cascade(CascadeMode.Stop)
                .AddValidateString(maxLength: 100)
                .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }

        #region Ensure unique name

        /// <summary>
        /// Reads all profiles from the shared state and excludes the one being edited by matching
        /// Id, so keeping a profile's own name passes. SameName decides whether two names count as
        /// equal.
        /// </summary>
        private async Task<bool> HasNoDuplicatedNameAsync(CustomComputationProfileEditDialogModel model, string name, CancellationToken cancellationToken) =>
            !(await _customComputationProfilesState.GetEntitiesAsync()).Any(o => o.Id != model.CustomComputationProfile.Id && o.Name.SameName(name));

        #endregion
    }
}
