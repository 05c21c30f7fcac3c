/*
 * Registers the canteen services: three gRPC clients through the helper and, for each, a scoped
 * Rpc wrapper; it adds no facade or shared state.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Grpc.Services.Canteen.MealCategory;
using Zenrinia.Grpc.Services.Canteen.MealReservation;
using Zenrinia.Grpc.Services.Canteen.MealVoice;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Canteen.MealCategories;
using Zenrinia.Spa.Rpc.Canteen.MealReservations;
using Zenrinia.Spa.Rpc.Canteen.MealVoices;

namespace Zenrinia.Spa.Module.SubModules;

/// <summary>
/// Contributes the canteen services: meal categories, reservations and voices, each as a gRPC
/// client with its scoped Rpc wrapper.
/// </summary>
internal class CanteenModule : IDependencyInjectionModule
{
    /// <summary>
    /// Supplied by the caller; client registrations go through it.
    /// </summary>
    private readonly GrpcClientRegistrationHelper _grpcHelper;

    public CanteenModule(GrpcClientRegistrationHelper grpcHelper)
    {
        _grpcHelper = grpcHelper;
    }

    /// <summary>
    /// Uses plain Add, so each call adds its descriptors again.
    /// </summary>
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        _grpcHelper.Add<MealCategoryGrpcService.MealCategoryGrpcServiceClient>();
        _grpcHelper.Add<MealReservationGrpcService.MealReservationGrpcServiceClient>();
        _grpcHelper.Add<MealVoiceGrpcService.MealVoiceGrpcServiceClient>();

        // One wrapper per DI scope, shared by all consumers in that scope.
        services.AddScoped<IMealCategoryRpc, MealCategoryRpc>();
        services.AddScoped<IMealReservationRpc, MealReservationRpc>();
        services.AddScoped<IMealVoiceRpc, MealVoiceRpc>();
    }
}
