/*
 * Registers the attendance part of the application in dependency injection. ContributeServices
 * first asks the gRPC helper to register one client per attendance service, then binds each Rpc
 * interface to its wrapper as scoped, then adds the timesheet facade, the result totals service,
 * the employees time planner view model and two shared state services. The container resolves
 * dependencies only when a service is requested, so the order of registrations inside this method
 * does not matter, as long as it runs before the provider is built.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Grpc.Services.Attendance.Absence;
using Zenrinia.Grpc.Services.Attendance.AbsenceProof;
using Zenrinia.Grpc.Services.Attendance.BaseVoice;
using Zenrinia.Grpc.Services.Attendance.Clocking;
using Zenrinia.Grpc.Services.Attendance.ClockingCausal;
using Zenrinia.Grpc.Services.Attendance.ClockingCustomFormat;
using Zenrinia.Grpc.Services.Attendance.ComputedVoice;
using Zenrinia.Grpc.Services.Attendance.CurrentResult;
using Zenrinia.Grpc.Services.Attendance.EmployeeRequest;
using Zenrinia.Grpc.Services.Attendance.Holiday;
using Zenrinia.Grpc.Services.Attendance.PlannedTime;
using Zenrinia.Grpc.Services.Attendance.ReclassificationSchema;
using Zenrinia.Grpc.Services.Attendance.TimePlanning;
using Zenrinia.Grpc.Services.Attendance.Timesheet;
using Zenrinia.Grpc.Services.Attendance.TotalizerDefinition;
using Zenrinia.Grpc.Services.Attendance.Totalizers;
using Zenrinia.Grpc.Services.Attendance.WorkingDayAnomaly;
using Zenrinia.Spa.Facade.Attendance;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Services.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Absence;
using Zenrinia.Spa.Rpc.Attendance.AbsenceProof;
using Zenrinia.Spa.Rpc.Attendance.BaseVoice;
using Zenrinia.Spa.Rpc.Attendance.Clocking;
using Zenrinia.Spa.Rpc.Attendance.ClockingCausal;
using Zenrinia.Spa.Rpc.Attendance.ClockingCustomFormat;
using Zenrinia.Spa.Rpc.Attendance.ComputedVoice;
using Zenrinia.Spa.Rpc.Attendance.CurrentResult;
using Zenrinia.Spa.Rpc.Attendance.EmployeeRequest;
using Zenrinia.Spa.Rpc.Attendance.Holiday;
using Zenrinia.Spa.Rpc.Attendance.PlannedTime;
using Zenrinia.Spa.Rpc.Attendance.ReclassificationSchema;
using Zenrinia.Spa.Rpc.Attendance.TimePlanning;
using Zenrinia.Spa.Rpc.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Attendance.TotalizerDefinition;
using Zenrinia.Spa.Rpc.Attendance.Totalizers;
using Zenrinia.Spa.Rpc.Attendance.WorkingDayAnomaly;
using Zenrinia.Spa.State.Attendance;

namespace Zenrinia.Spa.Module.SubModules;

/// <summary>
/// Contributes the attendance services: one gRPC client and one scoped Rpc wrapper for each
/// attendance area, the timesheet facade built on them, and the shared states of holidays and
/// totalizer definitions.
/// </summary>
internal class AttendanceModule : IDependencyInjectionModule
{
    /// <summary>
    /// Supplied by the caller; client registrations go through it rather than through services
    /// directly, so how clients are configured is decided there.
    /// </summary>
    private readonly GrpcClientRegistrationHelper _grpcHelper;

    public AttendanceModule(GrpcClientRegistrationHelper grpcHelper)
    {
        _grpcHelper = grpcHelper;
    }

    /// <summary>
    /// Uses Add rather than TryAdd, so a second call adds duplicate descriptors, and resolving a
    /// single service then takes the last one.
    /// </summary>
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Seventeen clients, in the same order as the seventeen Rpc registrations below, one per
        // attendance area.
        _grpcHelper.Add<AbsenceGrpcService.AbsenceGrpcServiceClient>();
        _grpcHelper.Add<AbsenceProofGrpcService.AbsenceProofGrpcServiceClient>();
        _grpcHelper.Add<BaseVoiceGrpcService.BaseVoiceGrpcServiceClient>();
        _grpcHelper.Add<ClockingGrpcService.ClockingGrpcServiceClient>();
        _grpcHelper.Add<ClockingCausalGrpcService.ClockingCausalGrpcServiceClient>();
        _grpcHelper.Add<ClockingCustomFormatGrpcService.ClockingCustomFormatGrpcServiceClient>();
        _grpcHelper.Add<ComputedVoiceGrpcService.ComputedVoiceGrpcServiceClient>();
        _grpcHelper.Add<CurrentResultGrpcService.CurrentResultGrpcServiceClient>();
        _grpcHelper.Add<EmployeeRequestGrpcService.EmployeeRequestGrpcServiceClient>();
        _grpcHelper.Add<HolidayGrpcService.HolidayGrpcServiceClient>();
        _grpcHelper.Add<PlannedTimeGrpcService.PlannedTimeGrpcServiceClient>();
        _grpcHelper.Add<ReclassificationSchemaGrpcService.ReclassificationSchemaGrpcServiceClient>();
        _grpcHelper.Add<TimePlanningGrpcService.TimePlanningGrpcServiceClient>();
        _grpcHelper.Add<TimesheetGrpcService.TimesheetGrpcServiceClient>();
        _grpcHelper.Add<TotalizerDefinitionGrpcService.TotalizerDefinitionGrpcServiceClient>();
        _grpcHelper.Add<TotalizersGrpcService.TotalizersGrpcServiceClient>();
        _grpcHelper.Add<WorkingDayAnomalyGrpcService.WorkingDayAnomalyGrpcServiceClient>();

        // Scoped: one wrapper per DI scope, shared by everything resolved in that scope, each
        // bound from its interface so callers depend only on the interface.
        services.AddScoped<IAbsenceRpc, AbsenceRpc>();
        services.AddScoped<IAbsenceProofRpc, AbsenceProofRpc>();
        services.AddScoped<IBaseVoiceRpc, BaseVoiceRpc>();
        services.AddScoped<IClockingRpc, ClockingRpc>();
        services.AddScoped<IClockingCausalRpc, ClockingCausalRpc>();
        services.AddScoped<IClockingCustomFormatRpc, ClockingCustomFormatRpc>();
        services.AddScoped<IComputedVoiceRpc, ComputedVoiceRpc>();
        services.AddScoped<ICurrentResultRpc, CurrentResultRpc>();
        services.AddScoped<IEmployeeRequestRpc, EmployeeRequestRpc>();
        services.AddScoped<IHolidayRpc, HolidayRpc>();
        services.AddScoped<IPlannedTimeRpc, PlannedTimeRpc>();
        services.AddScoped<IReclassificationSchemaRpc, ReclassificationSchemaRpc>();
        services.AddScoped<ITimePlanningRpc, TimePlanningRpc>();
        services.AddScoped<ITimesheetRpc, TimesheetRpc>();
        services.AddScoped<ITotalizerDefinitionRpc, TotalizerDefinitionRpc>();
        services.AddScoped<ITotalizersRpc, TotalizersRpc>();
        services.AddScoped<IWorkingDayAnomalyRpc, WorkingDayAnomalyRpc>();

        // Scoped as well, so within one scope every consumer gets the same facade and the same
        // totals service instance.
        services.AddScoped<ITimesheetFacade, TimesheetFacade>();
        services.AddScoped<IResultTotalsService, ResultTotalsService>();
        // Transient: a new view model for every resolution, so two components never share one
        // instance or its state.
        services.AddTransient<Zenrinia.Spa.Views.Components.Attendance.EmployeesTimePlanner.EmployeesTimePlannerViewModel>();

        // Shared states that 004 components inject and no other module registers.
        services.AddScoped<HolidaysSharedStateService>();
        // Scoped, which is what lets every component in a scope see the same holidays and
        // totalizer definitions; a transient registration would give each component its own copy.
        services.AddScoped<TotalizerDefinitionsSharedStateService>();
    }
}
