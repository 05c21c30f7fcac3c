/*
 * Registers the timetable area's services in three groups: four shared state services as scoped,
 * FluentValidation validators for the timetable edit dialogs as transient, and four component view
 * models as transient. The scoped recalculation profile, time profile, timetable and timetables
 * group state services are shared by everything resolved in one DI scope. Each view model
 * resolution creates a new instance that receives those shared services. Validators are registered
 * as IValidator<T> keyed by dialog model type, including the models of the timetable child
 * components such as pauses, rounding intervals and automatic voices.
 */
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Components.Timetables.BandCausals;
using Zenrinia.Spa.Views.Components.Timetables.CustomComputationProfileItems;
using Zenrinia.Spa.Views.Components.Timetables.CustomComputationProfiles;
using Zenrinia.Spa.Views.Components.Timetables.TimeProfiles;
using Zenrinia.Spa.Views.Components.Timetables.Timetables;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.AbsenceAutoCompensationVoices;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.AutomaticVoices;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ClockingModels;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ClockingRoundingIntervals;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.CounterVoices;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.DailyTotalTimeIntervals;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.DayIntervals;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.DayRoundingIntervals;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ElasticityIntervals;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ExemptsAutomaticVoices;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.OvertimeRoundingIntervalBands;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.OvertimeRoundingIntervals;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.TimePauses;
using Zenrinia.Spa.Views.Components.Timetables.TimetablesGroups;

namespace Zenrinia.Spa.Module.SubModules;

/// <summary>
/// Declared without an access modifier, so it is internal to its assembly. Its public contract is
/// the ContributeServices method it implements.
/// </summary>
class TimetablesModule : IDependencyInjectionModule
{
    /// <summary>
    /// Adds to the given collection in place through chained Add calls, each returning the same
    /// collection. The registrations count only once the collection is built into a provider.
    /// </summary>
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // One instance of each per DI scope. RecalculationProfilesSharedStateService comes from
        // the recalculations state namespace but is registered here, so everything in a scope that
        // depends on it shares the same instance.
        services
                .AddScoped<RecalculationProfilesSharedStateService>()
                .AddScoped<TimeProfilesSharedStateService>()
                .AddScoped<TimetablesSharedStateService>()
                .AddScoped<TimetablesGroupsSharedStateService>()
                ;

        // Nineteen dialog model validators, each exposed as IValidator<T> for its model type and
        // recreated on every resolution. Resolving IValidator<T> for a model missing from this
        // list gives null from GetService and an exception from GetRequiredService, so a new
        // timetable edit dialog model needs its line here.
        services
                .AddTransient<IValidator<AbsenceAutoCompensationVoiceEditDialogModel>, AbsenceAutoCompensationVoiceEditDialogModelValidator>()
                .AddTransient<IValidator<AutomaticVoiceEditDialogModel>, AutomaticVoiceEditDialogModelValidator>()
                .AddTransient<IValidator<BandCausalEditDialogModel>, BandCausalEditDialogModelValidator>()
                .AddTransient<IValidator<ClockingModelEditDialogModel>, ClockingModelEditDialogModelValidator>()
                .AddTransient<IValidator<ClockingRoundingIntervalEditDialogModel>, ClockingRoundingIntervalEditDialogModelValidator>()
                .AddTransient<IValidator<CounterVoiceEditDialogModel>, CounterVoiceEditDialogModelValidator>()
                .AddTransient<IValidator<CustomComputationProfileEditDialogModel>, CustomComputationProfileEditDialogModelValidator>()
                .AddTransient<IValidator<CustomComputationProfileItemEditDialogModel>, CustomComputationProfileItemEditDialogModelValidator>()
                .AddTransient<IValidator<DailyTotalTimeIntervalEditDialogModel>, DailyTotalTimeIntervalEditDialogModelValidator>()
                .AddTransient<IValidator<ElasticityIntervalEditDialogModel>, ElasticityIntervalEditDialogModelValidator>()
                .AddTransient<IValidator<ExemptsAutomaticVoiceEditDialogModel>, ExemptsAutomaticVoiceEditDialogModelValidator>()
                .AddTransient<IValidator<OvertimeRoundingIntervalEditDialogModel>, OvertimeRoundingIntervalEditDialogModelValidator>()
                .AddTransient<IValidator<OvertimeRoundingIntervalBandEditDialogModel>, OvertimeRoundingIntervalBandEditDialogModelValidator>()
                .AddTransient<IValidator<TimePauseEditDialogModel>, TimePauseEditDialogModelValidator>()
                .AddTransient<IValidator<DayRoundingIntervalEditDialogModel>, DayRoundingIntervalEditDialogModelValidator>()
                .AddTransient<IValidator<TimetableEditDialogModel>, TimetableEditDialogModelValidator>()
                .AddTransient<IValidator<DayIntervalEditDialogModel>, DayIntervalEditDialogModelValidator>()
                .AddTransient<IValidator<TimetablesGroupEditDialogModel>, TimetablesGroupEditDialogModelValidator>()
                .AddTransient<IValidator<TimeProfileEditDialogModel>, TimeProfileEditDialogModelValidator>()
                ;

        // Only these four top-level timetable view models are added. Each resolution builds a new
        // instance, and the scoped state services above are what they have in common within a
        // scope.
        services
                .AddTransient<TimeProfilesComponentViewModel>()
                .AddTransient<TimetablesComponentViewModel>()
                .AddTransient<TimetablesGroupsComponentViewModel>()
                .AddTransient<CustomComputationProfilesComponentViewModel>()
                ;
    }
}
