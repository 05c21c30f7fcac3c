/*
 * Registers the statistics gRPC client through the injected helper and maps IStatsRpc to StatsRpc
 * with one instance per DI scope.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Grpc.Services.Stats;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Stats;

namespace Zenrinia.Spa.Module.SubModules
{
    internal class StatsModule : IDependencyInjectionModule
    {
        private readonly GrpcClientRegistrationHelper _grpcHelper;

        public StatsModule(GrpcClientRegistrationHelper grpcHelper)
        {
            _grpcHelper = grpcHelper;
        }

        public void ContributeServices(IServiceCollection services, IConfiguration configuration)
        {
            _grpcHelper.Add<StatsGrpcService.StatsGrpcServiceClient>();
            // Resolving IStatsRpc twice in the same scope returns the same StatsRpc instance.
            services.AddScoped<IStatsRpc, StatsRpc>();
        }
    }
}
