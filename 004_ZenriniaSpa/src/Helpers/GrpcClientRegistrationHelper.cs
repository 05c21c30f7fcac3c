using Grpc.Core;
using Microsoft.Extensions.DependencyInjection;

namespace Zenrinia.Spa.Helpers;

/// <summary>
/// Registers gRPC clients made by one GrpcClientFactory, so every sub-module's clients use the same
/// channel and settings.
/// </summary>
public class GrpcClientRegistrationHelper
{
    private readonly GrpcClientFactory _grpcClientFactory;
    private readonly IServiceCollection _services;

    public GrpcClientRegistrationHelper(GrpcClientFactory grpcClientFactory, IServiceCollection services)
    {
        _grpcClientFactory = grpcClientFactory;
        _services = services;
    }

    /// <summary>
    /// Registers TClient as a singleton created by the factory on first use.
    /// </summary>
    public void Add<TClient>() where TClient : ClientBase<TClient>
    {
        _services.AddSingleton(_ => _grpcClientFactory.CreateClient<TClient>());
    }
}
