/*
 * FluentValidation rules for the dialog model. Name must first pass the shared string checks.
 * Because Cascade is set to Stop, the async duplicate check against all profiles from the shared
 * state runs only if those checks pass. A duplicate produces the name-in-use message.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.AccessesTmc;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessProfiles;

public class TmcAccessProfileEditDialogModelValidator : AbstractValidator<TmcAccessProfileEditDialogModel>
{
    private readonly TmcAccessProfilesSharedStateService _tmcAccessProfilesState;

    public TmcAccessProfileEditDialogModelValidator(TmcAccessProfilesSharedStateService tmcAccessProfilesState)
    {
        _tmcAccessProfilesState = tmcAccessProfilesState;

        RuleFor(data => data.TmcAccessProfile.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(true)
            .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    private async Task<bool> HasNoDuplicatedNameAsync(TmcAccessProfileEditDialogModel model, string? code, CancellationToken cancellationToken)
    {
        IReadOnlyList<TmcAccessProfile> tmcAccessProfiles = await _tmcAccessProfilesState.GetEntitiesAsync();
        // The profile's own Id is skipped, so re-saving an existing profile under its current name
        // passes. A new profile has Id 0 and is compared with every stored profile whose Id
        // differs from 0.
        bool hasDuplicatedValues = tmcAccessProfiles.Any(o => o.Id != model.TmcAccessProfile.Id && UtilValidation.SameName(o.Name, model.TmcAccessProfile.Name));
        return !hasDuplicatedValues;
    }
}
