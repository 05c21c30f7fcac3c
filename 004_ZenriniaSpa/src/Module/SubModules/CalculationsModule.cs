/*
 * Registers the recalculation services: five gRPC clients through the helper, the five matching
 * Rpc interfaces as scoped wrappers, and four scoped shared state services for recalculations,
 * actions, conditions and formulas.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Grpc.Services.Recalculations.Recalculation;
using Zenrinia.Grpc.Services.Recalculations.RecalculationAction;
using Zenrinia.Grpc.Services.Recalculations.RecalculationCondition;
using Zenrinia.Grpc.Services.Recalculations.RecalculationFormula;
using Zenrinia.Grpc.Services.Recalculations.RecalculationProfile;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Recalculations.Recalculation;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationAction;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationCondition;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationFormula;
using Zenrinia.Spa.Rpc.Recalculations.RecalculationProfile;
using Zenrinia.Spa.State.Recalculations;

namespace Zenrinia.Spa.Module.SubModules;

/// <summary>
/// Contributes the recalculation services: the recalculations with their actions, conditions and
/// formulas, and the recalculation profiles, each as a gRPC client with its scoped Rpc wrapper.
/// </summary>
internal class CalculationsModule : IDependencyInjectionModule
{
    /// <summary>
    /// Supplied by the caller; every client registration of this module goes through it.
    /// </summary>
    private readonly GrpcClientRegistrationHelper _grpcHelper;

    public CalculationsModule(GrpcClientRegistrationHelper grpcHelper)
    {
        _grpcHelper = grpcHelper;
    }

    /// <summary>
    /// Plain Add calls, so running it twice duplicates every descriptor and resolution picks the
    /// last.
    /// </summary>
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        _grpcHelper.Add<RecalculationGrpcService.RecalculationGrpcServiceClient>();
        _grpcHelper.Add<RecalculationActionGrpcService.RecalculationActionGrpcServiceClient>();
        _grpcHelper.Add<RecalculationConditionGrpcService.RecalculationConditionGrpcServiceClient>();
        _grpcHelper.Add<RecalculationFormulaGrpcService.RecalculationFormulaGrpcServiceClient>();
        _grpcHelper.Add<RecalculationProfileGrpcService.RecalculationProfileGrpcServiceClient>();

        // Scoped wrappers, one per scope; dependencies are resolved on request, so their place
        // after the client registrations is not required.
        services.AddScoped<IRecalculationRpc, RecalculationRpc>();
        services.AddScoped<IRecalculationActionRpc, RecalculationActionRpc>();
        services.AddScoped<IRecalculationConditionRpc, RecalculationConditionRpc>();
        services.AddScoped<IRecalculationFormulaRpc, RecalculationFormulaRpc>();
        services.AddScoped<IRecalculationProfileRpc, RecalculationProfileRpc>();

        // Shared states are scoped, so components in one scope see the same instance; profiles get
        // an Rpc wrapper but no shared state here.
        services.AddScoped<RecalculationsSharedStateService>();
        services.AddScoped<RecalculationActionsSharedStateService>();
        services.AddScoped<RecalculationConditionsSharedStateService>();
        services.AddScoped<RecalculationFormulasSharedStateService>();
    }
}
