/*
 * Validates the configuration name. The string checks run first, and only then does an async check
 * confirm that no other stored configuration already uses the name. The duplicate check reads the
 * shared configurations state each time it runs. It compares names with UtilValidation.SameName
 * and skips the entity being edited by its Id.
 */
using System.Linq;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
// ReSharper disable ClassNeverInstantiated.Global
// ReSharper disable PossibleMultipleEnumeration
#pragma warning disable CS8618

namespace Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations.PlanningConfigurationEdit;

public class PlanningConfigurationEditDialogModelValidator : AbstractValidator<PlanningConfigurationEditDialogModel>
{
    private readonly State.Planning.PlanningConfigurationsSharedStateService _planningConfigurationState;

    
    public PlanningConfigurationEditDialogModelValidator(State.Planning.PlanningConfigurationsSharedStateService planningConfigurationState)
    {
        _planningConfigurationState = planningConfigurationState;
        
        // Stop cascade means the duplicate lookup runs only when the string checks pass.
        RuleFor(data => data.PlanningConfiguration.Name)
                .Cascade(CascadeMode.Stop)
            .AddValidateString(true, 100)
            .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage(Resources.AppStrings.Validation_CodeAlreadyInUse);
    }
    
    private async Task<bool> HasNoDuplicatedNameAsync(PlanningConfigurationEditDialogModel model, string _, CancellationToken __)
    {
        // The entity being edited is excluded by Id, so re-saving configuration 5 with its own
        // name passes. A new entity (Id 0) named like stored configuration 5 fails.
        return !(await _planningConfigurationState.GetEntitiesAsync())
            .Any(o => o.Id != model.PlanningConfiguration.Id 
                      && UtilValidation.SameName(o.Name, model.PlanningConfiguration.Name));
    }
}
