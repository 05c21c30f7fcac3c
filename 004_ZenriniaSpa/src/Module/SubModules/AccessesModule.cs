/*
 * Registers the access-area services in three groups: five gRPC client types handed to the
 * GrpcClientRegistrationHelper, five Rpc interfaces mapped to scoped implementations, and five
 * shared-state services registered by their concrete class. The helper arrives through the
 * constructor, already built by ZenriniaSpaCommonsModule on the same service collection and the
 * gRPC client factory, so this class never touches the factory itself.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Grpc.Services.Accesses.Access;
using Zenrinia.Grpc.Services.Accesses.AccessConfiguration;
using Zenrinia.Grpc.Services.Accesses.AccessDayModel;
using Zenrinia.Grpc.Services.Accesses.AccessProfile;
using Zenrinia.Grpc.Services.Accesses.AccessWeekModel;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Accesses.Access;
using Zenrinia.Spa.Rpc.Accesses.AccessConfiguration;
using Zenrinia.Spa.Rpc.Accesses.AccessDayModel;
using Zenrinia.Spa.Rpc.Accesses.AccessProfile;
using Zenrinia.Spa.Rpc.Accesses.AccessWeekModel;
using Zenrinia.Spa.State.Accesses;

namespace Zenrinia.Spa.Module.SubModules
{
    internal class AccessesModule : IDependencyInjectionModule
    {
        /// <summary>
        /// The same helper instance that every sibling sub-module receives; it is only read here,
        /// never replaced.
        /// </summary>
        private readonly GrpcClientRegistrationHelper _grpcHelper;

        public AccessesModule(GrpcClientRegistrationHelper grpcHelper)
        {
            _grpcHelper = grpcHelper;
        }

        public void ContributeServices(IServiceCollection services, IConfiguration configuration)
        {
            _grpcHelper.Add<AccessConfigurationGrpcService.AccessConfigurationGrpcServiceClient>();
            _grpcHelper.Add<AccessDayModelGrpcService.AccessDayModelGrpcServiceClient>();
            _grpcHelper.Add<AccessWeekModelGrpcService.AccessWeekModelGrpcServiceClient>();
            _grpcHelper.Add<AccessProfileGrpcService.AccessProfileGrpcServiceClient>();
            _grpcHelper.Add<AccessGrpcService.AccessGrpcServiceClient>();

            // Scoped means one instance per DI scope, resolved through the interface so callers
            // never name the implementation class.
            services.AddScoped<IAccessConfigurationRpc, AccessConfigurationRpc>();
            services.AddScoped<IAccessDayModelRpc, AccessDayModelRpc>();
            services.AddScoped<IAccessWeekModelRpc, AccessWeekModelRpc>();
            services.AddScoped<IAccessProfileRpc, AccessProfileRpc>();
            services.AddScoped<IAccessRpc, AccessRpc>();

            // These have no interface, so consumers must inject them by their concrete type.
            services.AddScoped<AccessDayModelsSharedStateService>();
            services.AddScoped<AccessWeekModelsSharedStateService>();
            services.AddScoped<AccessConfigurationsSharedStateService>();
            services.AddScoped<AccessProfilesSharedStateService>();
            services.AddScoped<CompanyAccessesConfigurationSharedStateService>();
        }
    }
}
