/*
 * Registers the TMC access screens' shared state services, dialog validators and component view
 * models. The three state services are scoped while the validators and view models are transient,
 * so every short-lived view model that injects one of those services receives the same instance of
 * it. ZenriniaMainModule runs this right after AccessesModule.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessAuthGroups;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessProfiles;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels;
using FluentValidation;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelEdit;
using Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelItemEdit;

namespace Zenrinia.Spa.Module.SubModules;

internal class AccessesTmcModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        #region State Services
        
        // Scoped lifetime: a Blazor WebAssembly host has one scope for the app in the browser tab,
        // so each of these acts as a single instance for the whole session.
        services.AddScoped<TmcAccessAuthGroupsSharedStateService>();
        services.AddScoped<TmcAccessProfilesSharedStateService>();
        services.AddScoped<TmcAccessWeekModelsSharedStateService>();
        
        #endregion        
        
        
        #region Validators

        // Each validator is keyed by its exact dialog model type, so a new dialog model needs its
        // own line here before an injected IValidator for it can be resolved.
        services.AddTransient<IValidator<TmcAccessAuthGroupEditDialogModel>, TmcAccessAuthGroupEditDialogModelValidator>();
        
        services.AddTransient<IValidator<TmcAccessProfileEditDialogModel>, TmcAccessProfileEditDialogModelValidator>();
        
        services.AddTransient<IValidator<TmcAccessWeekModelEditDialogModel>, TmcAccessWeekModelEditDialogModelValidator>();
        
        services.AddTransient<IValidator<TmcAccessWeekModelItemEditDialogModel>, TmcAccessWeekModelItemEditDialogModelValidator>();
        
        #endregion
        
        #region View Models

        // Transient, so two components using this view model each get their own copy and share
        // data only through the scoped services above.
        services.AddTransient<TmcAccessAuthGroupsComponentViewModel>();

        services.AddTransient<TmcAccessProfilesComponentViewModel>();
        
        services.AddTransient<TmcAccessWeekModelsComponentViewModel>();
        
        services.AddTransient<TmcAccessWeekModelItemsComponentViewModel>();

        #endregion
    }
}
