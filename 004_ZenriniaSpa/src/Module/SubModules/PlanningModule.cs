/*
 * Registers the planning and band-shift services with dependency injection when ContributeServices
 * runs. Fifteen generated gRPC client types are passed to the injected
 * GrpcClientRegistrationHelper, and fifteen Rpc interfaces are mapped to their implementations
 * with scoped lifetime. This module only hands the helper the client types, and the helper decides
 * what happens to them. Nothing is returned, so the whole effect lies in the helper and the
 * service collection.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Grpc.Services.Planning.PlannedShift;
using Zenrinia.Grpc.Services.Planning.PlanningConfiguration;
using Zenrinia.Grpc.Services.Planning.PlanningPosition;
using Zenrinia.Grpc.Services.Planning.PlanningRule;
using Zenrinia.Grpc.Services.Planning.PlanningSimulation;
using Zenrinia.Grpc.Services.Planning.PlanningUnit;
using Zenrinia.Grpc.Services.Planning.PlanningUnitPosition;
using Zenrinia.Grpc.Services.Planning.ShiftModel;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.BandPlanningUnitPosition;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.BandShiftDemandRule;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.BandShiftModel;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.BandShiftModelProfile;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.PlannedBandShift;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.PlanningRotationProfile;
using Zenrinia.Grpc.Services.PlanningWithBandShifts.ShiftBand;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Planning.PlannedShift;
using Zenrinia.Spa.Rpc.Planning.PlanningConfiguration;
using Zenrinia.Spa.Rpc.Planning.PlanningPosition;
using Zenrinia.Spa.Rpc.Planning.PlanningRule;
using Zenrinia.Spa.Rpc.Planning.PlanningSimulation;
using Zenrinia.Spa.Rpc.Planning.PlanningUnit;
using Zenrinia.Spa.Rpc.Planning.PlanningUnitPosition;
using Zenrinia.Spa.Rpc.Planning.ShiftModel;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandPlanningUnitPosition;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftDemandRule;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftModel;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftModelProfile;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlannedBandShift;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlanningRotationProfile;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.ShiftBand;

namespace Zenrinia.Spa.Module.SubModules;

internal class PlanningModule : IDependencyInjectionModule
{
    /// <summary>
    /// Kept from construction so that ContributeServices can reach it; it is never reassigned.
    /// </summary>
    private readonly GrpcClientRegistrationHelper _grpcHelper;

    /// <summary>
    /// The helper arrives through the constructor rather than through ContributeServices, so
    /// whoever builds this module decides which helper instance collects the clients.
    /// </summary>
    public PlanningModule(GrpcClientRegistrationHelper grpcHelper)
    {
        _grpcHelper = grpcHelper;
    }

    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Each Add call names one generated client type. The planning clients come first and the
        // band-shift ones second, in an order that differs from the Rpc block below.
        _grpcHelper.Add<PlannedShiftGrpcService.PlannedShiftGrpcServiceClient>();
        _grpcHelper.Add<PlanningPositionGrpcService.PlanningPositionGrpcServiceClient>();
        _grpcHelper.Add<PlanningRuleGrpcService.PlanningRuleGrpcServiceClient>();
        _grpcHelper.Add<PlanningSimulationGrpcService.PlanningSimulationGrpcServiceClient>();
        _grpcHelper.Add<PlanningConfigurationGrpcService.PlanningConfigurationGrpcServiceClient>();
        _grpcHelper.Add<PlanningUnitGrpcService.PlanningUnitGrpcServiceClient>();
        _grpcHelper.Add<PlanningUnitPositionGrpcService.PlanningUnitPositionGrpcServiceClient>();
        _grpcHelper.Add<ShiftModelGrpcService.ShiftModelGrpcServiceClient>();
        _grpcHelper.Add<BandPlanningUnitPositionGrpcService.BandPlanningUnitPositionGrpcServiceClient>();
        _grpcHelper.Add<BandShiftDemandRuleGrpcService.BandShiftDemandRuleGrpcServiceClient>();
        _grpcHelper.Add<BandShiftModelProfileGrpcService.BandShiftModelProfileGrpcServiceClient>();
        _grpcHelper.Add<ShiftBandGrpcService.ShiftBandGrpcServiceClient>();
        _grpcHelper.Add<BandShiftModelGrpcService.BandShiftModelGrpcServiceClient>();
        _grpcHelper.Add<PlannedBandShiftGrpcService.PlannedBandShiftGrpcServiceClient>();
        _grpcHelper.Add<PlanningRotationProfileGrpcService.PlanningRotationProfileGrpcServiceClient>();
        
        // Scoped lifetime gives one instance per DI scope, shared by everything resolved in that
        // scope. In a Blazor app that scope is a circuit on Server or the whole app on
        // WebAssembly. If the same interface were registered again later, that registration would
        // win for single resolution, and IEnumerable resolution would return both. Among these
        // lines, order matters only between entries for the same service type.
        services.AddScoped<IPlannedShiftRpc, PlannedShiftRpc>();
        services.AddScoped<IPlanningConfigurationRpc, PlanningConfigurationRpc>();
        services.AddScoped<IPlanningPositionRpc,PlanningPositionRpc>();
        services.AddScoped<IPlanningRuleRpc, PlanningRuleRpc>();
        services.AddScoped<IPlanningSimulationRpc, PlanningSimulationRpc>();
        services.AddScoped<IPlanningUnitRpc, PlanningUnitRpc>();
        services.AddScoped<IPlanningUnitPositionRpc, PlanningUnitPositionRpc>();
        services.AddScoped<IShiftModelRpc, ShiftModelRpc>();
        services.AddScoped<IBandPlanningUnitPositionRpc, BandPlanningUnitPositionRpc>();
        services.AddScoped<IBandShiftModelRpc, BandShiftModelRpc>();
        services.AddScoped<IBandShiftDemandRuleRpc, BandShiftDemandRuleRpc>();
        services.AddScoped<IBandShiftModelProfileRpc,BandShiftModelProfileRpc>();
        services.AddScoped<IPlanningRotationProfileRpc, PlanningRotationProfileRpc>();
        services.AddScoped<IShiftBandRpc, ShiftBandRpc>();
        services.AddScoped<IPlannedBandShiftRpc, PlannedBandShiftRpc>();
    }
}
