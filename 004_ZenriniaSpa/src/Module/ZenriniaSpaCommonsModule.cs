/*
 * Builds the SPA's service registrations from configuration. A static constructor first registers
 * additional table descriptors from this assembly with the static TableDescriptorsStaticCatalogue;
 * ContributeServices then reads the connection and test settings into one AppConfiguration,
 * registers it as a singleton, creates a GrpcClientFactory from it, and wraps the factory and the
 * service collection in a single GrpcClientRegistrationHelper. That helper is handed to fifteen
 * sub-modules, whose ContributeServices methods are called in array order against the same
 * collection.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Module.SubModules;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Module
{
    public static class ZenriniaSpaCommonsModule
    {
        /// <summary>
        /// Replaced on every ContributeServices call; the static field keeps the last factory after
        /// the method returns.
        /// </summary>
        private static GrpcClientFactory _grpcClientFactory;

        /// <summary>
        /// The runtime runs this once, before the first access to any static member, so the
        /// descriptors are in the catalogue before ContributeServices runs.
        /// </summary>
        static ZenriniaSpaCommonsModule()
        {
            TableDescriptorsStaticCatalogue.RegisterAdditionalDescriptors(typeof(ZenriniaSpaCommonsModule).Assembly, "Zenrinia.Spa.Metadata");
        }

        /// <summary>
        /// Configurar los servicios necesarios para el módulo.
        /// </summary>
        public static void ContributeServices(IServiceCollection services, IConfiguration configuration)
        {
            // Only GrpcBaseAddress has no fallback: a missing key leaves it null, while every
            // other missing key becomes an empty string.
            AppConfiguration appConfig = new AppConfiguration
            {
                GrpcBaseAddress = configuration.GetValue<string>("GrpcBaseAddress"),
                GrpcPath = configuration.GetValue<string>("GrpcPath") ?? string.Empty,
                PortalUrl = configuration.GetValue<string>("PortalUrl") ?? string.Empty,
                S3BaseUrl = configuration.GetValue<string>("S3BaseUrl") ?? string.Empty,
                UploadBaseUrl = configuration.GetValue<string>("UploadBaseUrl") ?? string.Empty,
                ReportViewerUrl = configuration.GetValue<string>("ReportViewerUrl") ?? string.Empty,
                TestMainPassword = configuration.GetValue<string>("TestMainPassword") ?? string.Empty,
                TestMainUserName = configuration.GetValue<string>("TestMainUserName") ?? string.Empty,
                TestPortalPassword = configuration.GetValue<string>("TestPortalPassword") ?? string.Empty,
                TestPortalUserName = configuration.GetValue<string>("TestPortalUserName") ?? string.Empty,
            };

            services.AddSingleton<IAppConfiguration>(appConfig);
            // The base address and path are joined with no separator; with GrpcBaseAddress missing
            // and GrpcPath "/rpc", the null concatenates as empty and this prints only "/rpc".
            Console.WriteLine($"Remote rpc server address: {appConfig.GrpcBaseAddress + appConfig.GrpcPath}");

            _grpcClientFactory = new GrpcClientFactory(appConfig);

            GrpcClientRegistrationHelper grpcHelper = new(_grpcClientFactory, services);

            // Iniciar los módulos de forma individual
            IDependencyInjectionModule[] subModules = new IDependencyInjectionModule[] {
                new AccessesModule(grpcHelper),
                new AccessesTmcModule(grpcHelper),
                new ApplicationModule(grpcHelper),
                new AttendanceModule(grpcHelper),
                new CalculationsModule(grpcHelper),
                new CanteenModule(grpcHelper),
                new CompaniesModule(grpcHelper),
                new DocsModule(grpcHelper),
                new HRModule(grpcHelper),
                new ImportExportModule(grpcHelper),
                new JobsModule(grpcHelper),
                new PlanningModule(grpcHelper),
                new ReportingModule(grpcHelper),
                new StatsModule(grpcHelper),
                new TimetablesModule(grpcHelper),
            };

            foreach (var subModule in subModules)
                subModule.ContributeServices(services, configuration);
        }
    }
}
