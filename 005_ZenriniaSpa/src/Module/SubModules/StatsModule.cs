/*
 * Registers four statistics component view models as transient, so each resolution creates a new
 * instance. No state services or validators are added for them here.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.Views.Components.Stats.ActiveEmployees;
using Zenrinia.Spa.Views.Components.Stats.OvertimeNotAuthorized;
using Zenrinia.Spa.Views.Components.Stats.Results;
using Zenrinia.Spa.Views.Components.Stats.WorkedDays;

namespace Zenrinia.Spa.Module.SubModules;

class StatsModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // With transient lifetime, view models resolved in the same scope do not share an instance
        // or any state with one another.
        services
                .AddTransient<ActiveEmployeesComponentViewModel>()
                .AddTransient<OvertimeNotAuthorizedComponentViewModel>()
                .AddTransient<ResultsComponentViewModel>()
                .AddTransient<WorkedDaysComponentViewModel>()
                ;
    }
}
