/*
 * Registers the planning area's services with the dependency injection container in three groups:
 * shared state services as scoped, FluentValidation validators for the planning dialog models as
 * transient, and planning component view models as transient. Because the view models are
 * transient while the state services are scoped, each resolved view model is a new object, but all
 * of them resolved within one DI scope receive the same state service instances. This is how
 * separate planning components in that scope see common data.
 */
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations;
using Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations.PlanningConfigurationEdit;
using Zenrinia.Spa.Views.Components.Planning.PlanningPositions;
using Zenrinia.Spa.Views.Components.Planning.PlanningRules;
using Zenrinia.Spa.Views.Components.Planning.PlanningSimulations;
using Zenrinia.Spa.Views.Components.Planning.PlanningShifts;
using Zenrinia.Spa.Views.Components.Planning.PlanningShifts.PlanningGeneration;
using Zenrinia.Spa.Views.Components.Planning.PlanningShifts.RepairShiftAnomalies;
using Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitEdit;
using Zenrinia.Spa.Views.Components.Planning.ShiftModels;
using Zenrinia.Spa.Views.Components.Planning.ShiftModels.ShiftModelEdit;
using Zenrinia.Spa.Views.Components.Planning.ShiftModels.ShiftModelItemEdit;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanningTimeDistribution;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningConfigurationSelection;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanning;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningPositionSelection;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningRuleTypeSelection;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftDemandRules;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftDemandRuleItems;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfileItems;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfiles;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels.BandShiftModelEdit;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.PlannedShiftsGeneration;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.RepairBandShiftAnomalies;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.ProfileEditor;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.PeriodEditor;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.Dialogs.ExportBandShiftsPlanning;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.ShiftBands;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.ShiftBands.ShiftBandEdit;

namespace Zenrinia.Spa.Module.SubModules;

/// <summary>
/// Declared without an access modifier, so it is internal to its assembly. Its public contract is
/// the ContributeServices method of IDependencyInjectionModule.
/// </summary>
class PlanningModule : IDependencyInjectionModule
{
    /// <summary>
    /// Adds to the passed collection in place. Each Add call returns the same IServiceCollection,
    /// which is what lets the registrations chain. Registrations take effect only when the
    /// collection is built into a provider, so this must run before that point.
    /// </summary>
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Scoped lifetime gives one instance per DI scope. Components and view models resolved in
        // the same scope share each of these services, while another scope gets fresh ones.
        // Switching one to transient would give every consumer its own copy and end the sharing.
        // Making one singleton would share it across all scopes.
        services
                .AddScoped<BandPlanningUnitsPositionsSharedStateService>()
                .AddScoped<BandShiftDemandRulesSharedStateService>()
                .AddScoped<BandShiftModelProfilesSharedStateService>()
                .AddScoped<BandShiftModelsSharedStateService>()
                .AddScoped<PlanningConfigurationsSharedStateService>()
                .AddScoped<PlanningPositionsSharedStateService>()
                .AddScoped<PlanningPositionsSharedStateService>()
                .AddScoped<PlanningRotationProfilesSharedStateService>()
                .AddScoped<PlanningSimulationsSharedStateService>()
                .AddScoped<PlanningUnitsPositionsSharedStateService>()
                .AddScoped<PlanningUnitsSharedStateService>()
                .AddScoped<ShiftBandsSharedStateService>()
                .AddScoped<ShiftModelsSharedStateService>()
                ;

        // Each line maps IValidator<T> for a dialog model to its concrete FluentValidation
        // validator, so consumers request the interface by model type. Transient means no
        // validator instance is reused between resolutions. A dialog model with no line here
        // cannot be resolved as IValidator<T>: GetService yields null and GetRequiredService
        // throws. A new planning edit dialog model therefore needs its own entry.
        services
                .AddTransient<IValidator<BandShiftDemandRuleEditDialogModel>, BandShiftDemandRuleEditDialogModelValidator>()
                .AddTransient<IValidator<PlanningSimulationsEditDialogModel>, PlanningSimulationsEditDialogModelValidator>()
                .AddTransient<IValidator<PlanningConfigurationEditDialogModel>, PlanningConfigurationEditDialogModelValidator>()
                .AddTransient<IValidator<PlanningConfigurationSelectionModel>, PlanningConfigurationSelectionValidator>()
                .AddTransient<IValidator<ShiftModelEditDialogModel>, ShiftModelEditDialogModelValidator>()
                .AddTransient<IValidator<ShiftModelItemEditDialogModel>, ShiftModelItemEditDialogModelValidator>()
                .AddTransient<IValidator<BandShiftDemandRuleItemEditDialogModel>, BandShiftDemandRuleItemEditDialogModelValidator>()
                .AddTransient<IValidator<BandShiftModelProfileItemEditDialogModel>, BandShiftModelProfileItemEditDialogModelValidator>()
                .AddTransient<IValidator<BandShiftModelProfileEditDialogModel>, BandShiftModelProfileEditDialogModelValidator>()
                .AddTransient<IValidator<PlanningRotationProfileEditDialogModel>, PlanningRotationProfileEditDialogModelValidator>()
                .AddTransient<IValidator<PlannedShiftsGenerationModel>, PlannedShiftsGenerationModelValidator>()
                .AddTransient<IValidator<PlanningPositionSelectionDialogModel>, PlanningPositionSelectionDialogModelValidator>()
                .AddTransient<IValidator<BandShiftModelEditDialogModel>, BandShiftModelEditDialogModelValidator>()
                .AddTransient<IValidator<ShiftBandEditDialogModel>, ShiftBandEditDialogModelValidator>()
                .AddTransient<IValidator<PlanningRuleTypeSelectionDialogModel>, PlanningRuleTypeSelectionDialogModelValidator>()
                .AddTransient<IValidator<PlanningRuleEditDialogModel>, PlanningRuleEditDialogModelValidator>()
                .AddTransient<IValidator<PlanningUnitEditDialogModel>, PlanningUnitEditDialogModelValidator>()
                .AddTransient<IValidator<ExportPlanningDialogModel>, ExportPlanningDialogModelValidator>()
                .AddTransient<IValidator<ExportPlanningTimeDistributionDialogModel>, ExportPlanningTimeDistributionDialogModelValidator>()
                .AddTransient<IValidator<PlanningGenerationDialogModel>, PlanningGenerationDialogModelValidator>()
                .AddTransient<IValidator<PlanningPositionEditDialogModel>, PlanningPositionEditDialogModelValidator>()
                .AddTransient<IValidator<ExportBandShiftsPlanningDialogModel>, ExportBandShiftsPlanningDialogModelValidator>()
                .AddTransient<IValidator<PlanningRotationPeriodEditDialogModel>, PlanningRotationPeriodEditDialogModelValidator>()
                ;

        // Each resolution, for example each component that injects one of these, builds a new view
        // model. The scoped state services injected into them are the same within a scope, so data
        // meant to outlive a view model or be seen by others lives there.
        services
                .AddTransient<PlanningPositionsComponentViewModel>()
                .AddTransient<PlanningSimulationsComponentViewModel>()
                .AddTransient<PlanningConfigurationsComponentViewModel>()
                .AddTransient<RepairShiftAnomaliesViewModel>()
                .AddTransient<BandShiftDemandRulesComponentViewModel>()
                .AddTransient<BandShiftModelProfilesComponentViewModel>()
                .AddTransient<PlanningRotationProfilesComponentViewModel>()
                .AddTransient<BandShiftsPlanningsViewModel>()
                .AddTransient<ShiftBandsComponentViewModel>()
                .AddTransient<RepairBandShiftAnomaliesViewModel>()
                .AddTransient<BandShiftModelsComponentViewModel>()
                .AddTransient<ShiftModelsComponentViewModel>()
                .AddTransient<PlanningDashboardViewModel>()
                ;
    }
}
