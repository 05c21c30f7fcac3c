/*
 * Registers the computation area's form validators and view models with the dependency injection
 * container. All of them are transient, so every request yields a new object and no instance is
 * shared between callers. Validators are reachable only through IValidator<T> of their dialog
 * model.
 */
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.Views.Components.Computation.AssignedRecalculations;
using Zenrinia.Spa.Views.Components.Computation.Formulas;
using Zenrinia.Spa.Views.Components.Computation.Recalculations;
using Zenrinia.Spa.Views.Components.Computation.RecalculationActions;
using Zenrinia.Spa.Views.Components.Computation.RecalculationConditions;
using Zenrinia.Spa.Views.Components.Computation.RecalculationFormulas;
using Zenrinia.Spa.Views.Components.Computation.RecalculationProfiles;
using Zenrinia.Spa.Views.Components.Computation.TotalizerDefinitions;

namespace Zenrinia.Spa.Module.SubModules;

internal class ComputationModule : IDependencyInjectionModule
{
    /// <summary>
    /// Nothing here is scoped, so each view model holds its state in its own instance for as long
    /// as its consumer keeps it.
    /// </summary>
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Validators
        services.AddTransient<IValidator<AssignedRecalculationEditDialogModel>, AssignedRecalculationEditDialogModelValidator>();
        services.AddTransient<IValidator<FormulaEditDialogModel>, FormulaEditDialogModelValidator>();
        services.AddTransient<IValidator<RecalculationEditDialogModel>, RecalculationEditDialogModelValidator>();
        services.AddTransient<IValidator<RecalculationFormulaEditDialogModel>, RecalculationFormulaEditDialogModelValidator>();
        services.AddTransient<IValidator<RecalculationConditionEditDialogModel>, RecalculationConditionEditDialogModelValidator>();
        services.AddTransient<IValidator<RecalculationActionEditDialogModel>, RecalculationActionEditDialogModelValidator>();
        services.AddTransient<IValidator<RecalculationProfileEditDialogModel>, RecalculationProfileEditDialogModelValidator>();
        services.AddTransient<IValidator<TotalizerDefinitionEditDialogModel>, TotalizerDefinitionEditDialogModelValidator>();

        // View models
        services.AddTransient<RecalculationsManagementComponentViewModel>();
        services.AddTransient<RecalculationProfilesComponentViewModel>();
        services.AddTransient<TotalizerDefinitionsComponentViewModel>();
    }
}
