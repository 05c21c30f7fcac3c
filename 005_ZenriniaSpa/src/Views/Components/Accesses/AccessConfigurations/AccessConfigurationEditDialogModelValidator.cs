/*
 * Requires each access configuration's description to be present and unique among the entities
 * held by the shared state service. Cascade Stop skips the asynchronous duplicate check whenever
 * the description is empty, so an empty value reports only the required-field message.
 */
using FluentValidation;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessConfigurations;

public class AccessConfigurationEditDialogModelValidator : AbstractValidator<AccessConfigurationEditDialogModel>
{
    private readonly AccessConfigurationsSharedStateService _accessConfigurationsState;

    public AccessConfigurationEditDialogModelValidator(AccessConfigurationsSharedStateService accessConfigurationsState)
    {
        _accessConfigurationsState = accessConfigurationsState;

        RuleFor(data => data.AccessConfiguration.Description)
            .Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired)
            .MustAsync(HasNoDuplicatedDescription).WithMessage(o => AppStrings.Validation_DescriptionAlreadyInUse);
    }

    private async Task<bool> HasNoDuplicatedDescription(AccessConfigurationEditDialogModel model, string description, CancellationToken a)
    {
        // Ignores the record with the model's own Id so an unchanged existing record passes; with
        // Id 5 named "Main", another entity with Id 7 named "Main" fails, and only Id 5 passes.
        // The match uses ==, so it is exact and case-sensitive.
        return !(await _accessConfigurationsState.GetEntitiesAsync()).Any(o => o.Id != model.AccessConfiguration.Id && o.Description == model.AccessConfiguration.Description);
    }
}
