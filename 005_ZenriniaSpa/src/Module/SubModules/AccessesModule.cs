/*
 * Registers the access-control screens' FluentValidation validators and component view models with
 * the dependency injection container, as one of the sub-modules ZenriniaMainModule runs at
 * startup. Every registration here is transient, so each injection gets a fresh instance and no
 * dialog or component shares one through this module.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.Views.Components.Accesses.AccessClockingTerminals;
using Zenrinia.Spa.Views.Components.Accesses.AccessConfigurations;
using Zenrinia.Spa.Views.Components.Accesses.AccessDayBands;
using Zenrinia.Spa.Views.Components.Accesses.AccessDayModels;
using Zenrinia.Spa.Views.Components.Accesses.AccessProfiles;
using Zenrinia.Spa.Views.Components.Accesses.AssignedWeekModels;
using FluentValidation;
using Zenrinia.Spa.Views.Components.Accesses.AccessWeekModels;

namespace Zenrinia.Spa.Module.SubModules;

/// <summary>
/// Has no fields, and ZenriniaMainModule creates it with new before calling ContributeServices
/// once.
/// </summary>
internal class AccessesModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        #region Validators
        
        // Bound to IValidator of the exact model type, because consumers resolve the closed
        // generic; a validator for a related or base model would not be returned for this one.
        services.AddTransient<IValidator<AccessConfigurationEditDialogModel>, AccessConfigurationEditDialogModelValidator>();
        
        services.AddTransient<IValidator<AccessDayModelEditDialogModel>, AccessDayModelEditDialogModelValidator>();
		
		services.AddTransient<IValidator<AccessDayBandEditDialogModel>, AccessDayBandEditDialogModelValidator>();
		
		services.AddTransient<IValidator<AccessProfileEditDialogModel>, AccessProfileEditDialogModelValidator>();
		
		services.AddTransient<IValidator<AssignedWeekModelEditDialogModel>, AssignedWeekModelEditDialogModelValidator>();
		
		services.AddTransient<IValidator<AccessClockingTerminalEditDialogModel>, AccessClockingTerminalEditDialogModelValidator>();
		
		services.AddTransient<IValidator<AccessWeekModelEditDialogModel>, AccessWeekModelEditDialogModelValidator>();
		
		#endregion
        
        #region View Models

        // View models are registered by concrete class with no interface, so a component must
        // inject exactly this type to receive one.
        services.AddTransient<AccessDayModelsComponentViewModel>();
        
        services.AddTransient<AccessWeekModelsComponentViewModel>();

        services.AddTransient<AccessClockingTerminalsComponentViewModel>();

        services.AddTransient<AccessConfigurationsComponentViewModel>();

        services.AddTransient<AccessProfilesComponentViewModel>();

        #endregion
    }
}
