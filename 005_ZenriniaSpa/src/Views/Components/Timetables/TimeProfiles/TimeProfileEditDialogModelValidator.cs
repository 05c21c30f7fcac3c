/*
 * Validates the edit dialog model with FluentValidation. It checks the profile name and makes sure
 * no other profile from the shared state already uses it. When night time is detected by clocking
 * times, it also checks the order of the night time settings.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Commons.Util.Validation;

namespace Zenrinia.Spa.Views.Components.Timetables.TimeProfiles;

public class TimeProfileEditDialogModelValidator : AbstractValidator<TimeProfileEditDialogModel>
{
    private readonly TimeProfilesSharedStateService _timeProfilesState;

    public TimeProfileEditDialogModelValidator(TimeProfilesSharedStateService timeProfilesState)
    {
        _timeProfilesState = timeProfilesState;

        RuleFor(data => data.TimeProfile.Name)
            .AddValidateString(true);

        // This rule reloads the stored profiles on every validation run, because it is
        // asynchronous.
        RuleFor(data => data.TimeProfile.Name)
               .MustAsync(HasNoDuplicatedNameAsync)
               .WithMessage(AppStrings.Validation_NameAlreadyInUse);

        #region "Comprobar fechas y horas nocturnidad dependiendo de la configuración"

        // Both checks compare only the time of day. Example: enter-within 23:00, enter-from 22:00
        // and exit-within 06:00 passes, because 23 > 22 and 22 > 6.
        When(
            data => data.TimeProfile.NightTimeDetectionMode == NightTimeDetectionMode2.ByClockingsTime,
            () =>
            {
                RuleFor(data => data.ValidateNightTimesSequence)
                    .Must((data, value) =>
                        data.TimeProfile.NightEnterWithinTime.TimeOfDay > data.TimeProfile.NightEnterFromTime.TimeOfDay)
                    .WithMessage(AppStrings.TimeProfile_Validation_EnterWithinMustBeGreaterThanEnterFrom);

                RuleFor(data => data.ValidateNightTimesSequence)
                    .Must((data, value) =>
                        data.TimeProfile.NightEnterFromTime.TimeOfDay > data.TimeProfile.NightExitWithinTime.TimeOfDay)
                    .WithMessage(AppStrings.TimeProfile_Validation_EnterFromMustBeGreaterThanExitWithin);
            });

        #endregion
    }

    private async Task<bool> HasNoDuplicatedNameAsync(TimeProfileEditDialogModel model, string name, CancellationToken a)
    {
        var items = await _timeProfilesState.GetEntitiesAsync();
        
        // The profile's own Id is excluded, so saving an edited profile under its unchanged name
        // does not count as a duplicate.
        return !items.Any(o =>o.Id != model.TimeProfile.Id && UtilValidation.SameName(o.Name, model.TimeProfile.Name));
    }
}
