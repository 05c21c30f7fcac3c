/*
 * Registers the timetable services. Six gRPC client types go to the injected helper, six Rpc
 * interfaces map to scoped implementations, and six shared-state classes are registered by their
 * concrete type. Because all of them are scoped, components in one scope that inject the same
 * state class receive the same instance, so any data held on it is visible to all of them.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Grpc.Services.Timetables.BandCausal;
using Zenrinia.Grpc.Services.Timetables.BandCausalsVoice;
using Zenrinia.Grpc.Services.Timetables.CustomComputationProfile;
using Zenrinia.Grpc.Services.Timetables.TimeProfile;
using Zenrinia.Grpc.Services.Timetables.Timetable;
using Zenrinia.Grpc.Services.Timetables.TimetablesGroup;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Timetables.BandCausals;
using Zenrinia.Spa.Rpc.Timetables.BandCausalsVoices;
using Zenrinia.Spa.Rpc.Timetables.CustomComputationProfiles;
using Zenrinia.Spa.Rpc.Timetables.TimeProfile;
using Zenrinia.Spa.Rpc.Timetables.Timetable;
using Zenrinia.Spa.Rpc.Timetables.TimetablesGroup;
using Zenrinia.Spa.State.Timetables;

namespace Zenrinia.Spa.Module.SubModules;

internal class TimetablesModule : IDependencyInjectionModule
{
    private readonly GrpcClientRegistrationHelper _grpcHelper;

    public TimetablesModule(GrpcClientRegistrationHelper grpcHelper)
    {
        _grpcHelper = grpcHelper;
    }

    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Only the client types are handed over; the helper decides how they enter the container.
        _grpcHelper.Add<BandCausalGrpcService.BandCausalGrpcServiceClient>();
        _grpcHelper.Add<BandCausalsVoiceGrpcService.BandCausalsVoiceGrpcServiceClient>();
        _grpcHelper.Add<CustomComputationProfileGrpcService.CustomComputationProfileGrpcServiceClient>();
        _grpcHelper.Add<TimeProfileGrpcService.TimeProfileGrpcServiceClient>();
        _grpcHelper.Add<TimetableGrpcService.TimetableGrpcServiceClient>();
        _grpcHelper.Add<TimetablesGroupGrpcService.TimetablesGroupGrpcServiceClient>();

        // Each Rpc interface resolves to one instance per scope. A later registration of the same
        // interface would override it for single resolution.
        services.AddScoped<IBandCausalRpc, BandCausalRpc>();
        services.AddScoped<IBandCausalsVoiceRpc, BandCausalsVoiceRpc>();
        services.AddScoped<ICustomComputationProfileRpc, CustomComputationProfileRpc>();
        services.AddScoped<ITimeProfileRpc, TimeProfileRpc>();
        services.AddScoped<ITimetableRpc, TimetableRpc>();
        services.AddScoped<ITimetablesGroupRpc, TimetablesGroupRpc>();

        // These classes are registered without an interface, so consumers must inject them
        // directly. Resolving them through an interface they might implement would find nothing
        // unless that interface were registered separately.
        services.AddScoped<BandCausalsSharedStateService>();
        services.AddScoped<BandCausalsVoicesSharedStateService>();
        services.AddScoped<CustomComputationProfilesSharedStateService>();
        services.AddScoped<TimetablesSharedStateService>();
        services.AddScoped<TimetablesGroupsSharedStateService>();
        services.AddScoped<TimeProfilesSharedStateService>();
    }
}
