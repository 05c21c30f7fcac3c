/*
 * Sets up the whole SPA's dependency injection on the WebAssembly host builder. It registers the
 * common SPA services first, then every feature sub-module in a fixed order, each adding to the
 * same service collection with the host configuration.
 */
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.Commons;
using Zenrinia.Spa.Module.SubModules;

namespace Zenrinia.Spa.Module;

public static class ZenriniaMainModule
{
    public static void ConfigureServices(WebAssemblyHostBuilder builder)
    {
        IServiceCollection services = builder.Services;
        var configuration = builder.Configuration;

        // Foreach SubModule call "ContributeServices"

        ZenriniaSpaCommonsModule.ContributeServices(services,configuration);
        
        // Array order is registration order, which decides which registration wins when two
        // modules add the same service type.
        IDependencyInjectionModule[] modules = new IDependencyInjectionModule[]
        {
            new AccessesModule(),
            new AccessesTmcModule(),
            new AdministrationModule(),
            new ApplicationModule(),
            new AttendanceModule(),
            new CanteenModule(),
            new CompaniesModule(),
            new ComputationModule(),
            new DocsModule(),
            new HRModule(),
            new JobsModule(),
            new PlanningModule(),
            new ReportingModule(),
            new StatsModule(),
            new TimetablesModule()
        };
        
        // Registrations only take effect if this runs before the host is built from builder.
        foreach (IDependencyInjectionModule module in modules)
        {
            module.ContributeServices(services, configuration);
        }
    }
}
