/*
 * Registers the TMC access services: three gRPC client types go to the shared
 * GrpcClientRegistrationHelper and three Rpc interfaces are mapped to scoped implementations, the
 * same pattern as the access module but with no shared-state services.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Grpc.Services.AccessesTmc.TmcAccessAuthGroup;
using Zenrinia.Grpc.Services.AccessesTmc.TmcAccessProfile;
using Zenrinia.Grpc.Services.AccessesTmc.TmcAccessWeekModel;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessAuthGroup;
using Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessProfile;
using Zenrinia.Spa.Rpc.AccessesTmc.TmcAccessWeekModel;

namespace Zenrinia.Spa.Module.SubModules
{
    internal class AccessesTmcModule : IDependencyInjectionModule
    {
        private readonly GrpcClientRegistrationHelper _grpcHelper;

        public AccessesTmcModule(GrpcClientRegistrationHelper grpcHelper)
        {
            _grpcHelper = grpcHelper;
        }

        public void ContributeServices(IServiceCollection services, IConfiguration configuration)
        {
            // Each client type is given only as a generic argument; the helper holds the gRPC
            // client factory and the service collection, so no client instance is created here.
            _grpcHelper.Add<TmcAccessAuthGroupGrpcService.TmcAccessAuthGroupGrpcServiceClient>();
            _grpcHelper.Add<TmcAccessProfileGrpcService.TmcAccessProfileGrpcServiceClient>();
            _grpcHelper.Add<TmcAccessWeekModelGrpcService.TmcAccessWeekModelGrpcServiceClient>();

            // One scoped Rpc per client type above, matched by name.
            services.AddScoped<ITmcAccessAuthGroupRpc, TmcAccessAuthGroupRpc>();
            services.AddScoped<ITmcAccessProfileRpc, TmcAccessProfileRpc>();
            services.AddScoped<ITmcAccessWeekModelRpc, TmcAccessWeekModelRpc>();
        }
    }
}
