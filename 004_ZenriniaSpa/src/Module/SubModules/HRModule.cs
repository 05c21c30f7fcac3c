/*
 * Registers the HR area with dependency injection using two kinds of entries. Thirteen gRPC client
 * types are handed to the injected registration helper, and thirteen RPC interfaces are bound to
 * their implementations with scoped lifetime. It adds no state services, validators or view
 * models, so HR views that need shared state must get it from registrations made elsewhere.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using static Zenrinia.Grpc.Services.HR.CompanyAssets.CompanyAssetGrpcService;
using static Zenrinia.Grpc.Services.HR.CompanyHRConfigurations.CompanyHRConfigurationGrpcService;
using static Zenrinia.Grpc.Services.HR.Courses.CourseGrpcService;
using static Zenrinia.Grpc.Services.HR.DueDates.DueDateGrpcService;
using static Zenrinia.Grpc.Services.HR.DueDateTypes.DueDateTypeGrpcService;
using static Zenrinia.Grpc.Services.HR.EmployeeCourses.EmployeeCourseGrpcService;
using static Zenrinia.Grpc.Services.HR.EmployeeEvents.EmployeeEventGrpcService;
using static Zenrinia.Grpc.Services.HR.EmployeeEventsCategories.EmployeeEventsCategoryGrpcService;
using static Zenrinia.Grpc.Services.HR.EmployeeHealthChecks.EmployeeHealthCheckGrpcService;
using static Zenrinia.Grpc.Services.HR.PaymentBatches.PaymentBatchGrpcService;
using static Zenrinia.Grpc.Services.HR.ProtectionDevices.ProtectionDeviceGrpcService;
using static Zenrinia.Grpc.Services.HR.SanitaryAttributes.SanitaryAttributeGrpcService;
using static Zenrinia.Grpc.Services.HR.WorkRisks.WorkRiskGrpcService;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.HR.CompanyAssets;
using Zenrinia.Spa.Rpc.HR.CompanyHRConfigurations;
using Zenrinia.Spa.Rpc.HR.Courses;
using Zenrinia.Spa.Rpc.HR.DueDates;
using Zenrinia.Spa.Rpc.HR.EmployeeCourses;
using Zenrinia.Spa.Rpc.HR.EmployeeEvents;
using Zenrinia.Spa.Rpc.HR.EmployeeEventsCategories;
using Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Rpc.HR.PaymentBatches;
using Zenrinia.Spa.Rpc.HR.ProtectionDevices;
using Zenrinia.Spa.Rpc.HR.SanitaryAttributes;
using Zenrinia.Spa.Rpc.HR.WorkRisks;

namespace Zenrinia.Spa.Module.SubModules;

internal class HRModule : IDependencyInjectionModule
{
    /// <summary>
    /// Supplied by the constructor and used only inside ContributeServices; the client
    /// registrations depend on it, so the module cannot contribute anything until it holds a
    /// helper.
    /// </summary>
    private readonly GrpcClientRegistrationHelper _grpcHelper;

    public HRModule(GrpcClientRegistrationHelper grpcHelper)
    {
        _grpcHelper = grpcHelper;
    }

    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Client types are named without their outer service class because each is a nested type
        // brought into scope by the using static directives above; adding a client means adding
        // both such a directive and a line here.
        _grpcHelper.Add<CompanyAssetGrpcServiceClient>();
        _grpcHelper.Add<CompanyHRConfigurationGrpcServiceClient>();
        _grpcHelper.Add<CourseGrpcServiceClient>();
        _grpcHelper.Add<DueDateGrpcServiceClient>();
        _grpcHelper.Add<DueDateTypeGrpcServiceClient>();
        _grpcHelper.Add<EmployeeCourseGrpcServiceClient>();
        _grpcHelper.Add<EmployeeEventGrpcServiceClient>();
        _grpcHelper.Add<EmployeeEventsCategoryGrpcServiceClient>();
        _grpcHelper.Add<EmployeeHealthCheckGrpcServiceClient>();
        _grpcHelper.Add<PaymentBatchGrpcServiceClient>();
        _grpcHelper.Add<ProtectionDeviceGrpcServiceClient>();
        _grpcHelper.Add<SanitaryAttributeGrpcServiceClient>();
        _grpcHelper.Add<WorkRiskGrpcServiceClient>();

        // Every RPC here is scoped behind its interface, so code that takes ICourseRpc, for
        // example, never depends on CourseRpc directly, and all consumers in one DI scope share
        // that single instance.
        services.AddScoped<ICompanyAssetRpc, CompanyAssetRpc>();
        services.AddScoped<ICompanyHRConfigurationRpc, CompanyHRConfigurationRpc>();
        services.AddScoped<ICourseRpc, CourseRpc>();
        services.AddScoped<IDueDateRpc, DueDateRpc>();
        services.AddScoped<IDueDateTypeRpc, DueDateTypeRpc>();
        services.AddScoped<IEmployeeCourseRpc, EmployeeCourseRpc>();
        services.AddScoped<IEmployeeEventRpc, EmployeeEventRpc>();
        services.AddScoped<IEmployeeEventsCategoryRpc, EmployeeEventsCategoryRpc>();
        services.AddScoped<IEmployeeHealthCheckRpc, EmployeeHealthCheckRpc>();
        services.AddScoped<IPaymentBatchRpc, PaymentBatchRpc>();
        services.AddScoped<IProtectionDeviceRpc, ProtectionDeviceRpc>();
        services.AddScoped<ISanitaryAttributeRpc, SanitaryAttributeRpc>();
        services.AddScoped<IWorkRiskRpc, WorkRiskRpc>();
    }
}
