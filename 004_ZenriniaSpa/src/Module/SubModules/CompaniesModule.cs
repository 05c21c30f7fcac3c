/*
 * Registers the companies area of the client with dependency injection. Each companies-related
 * gRPC client type goes to the injected registration helper, and each RPC interface is bound to
 * its implementation. State services, a visibility-period check service, one validator and one
 * view model are added as well. Registration only records descriptors in the service collection,
 * so nothing here is built until something resolves it, and the order of these calls does not set
 * the order of construction. The helper must be supplied at construction, since every client line
 * below goes through it.
 */
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using static Zenrinia.Grpc.Services.Companies.ClockingTerminal.ClockingTerminalGrpcService;
using static Zenrinia.Grpc.Services.Companies.Company.CompanyGrpcService;
using static Zenrinia.Grpc.Services.Companies.CostCenter.CostCenterGrpcService;
using static Zenrinia.Grpc.Services.Companies.Employee.EmployeeGrpcService;
using static Zenrinia.Grpc.Services.Companies.EmployeeHistory.EmployeeHistoryGrpcService;
using static Zenrinia.Grpc.Services.Companies.EmployeeFamilyMember.EmployeeFamilyMemberGrpcService;
using static Zenrinia.Grpc.Services.Companies.PayExportConfiguration.PayExportConfigurationGrpcService;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Companies.ClockingTerminal;
using Zenrinia.Spa.Rpc.Companies.Company;
using Zenrinia.Spa.Rpc.Companies.CostCenter;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Rpc.Companies.EmployeeHistory;
using Zenrinia.Spa.Rpc.Companies.EmployeeFamilyMember;
using Zenrinia.Spa.Rpc.Companies.PayExportConfiguration;
using Zenrinia.Spa.Services.Companies;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Components.Companies.AbsentsPresents;
using Zenrinia.Spa.Rpc.Companies.CompaniesGroup;
using static Zenrinia.Grpc.Services.Companies.CompaniesGroup.CompaniesGroupGrpcService;
using Zenrinia.Spa.Rpc.Companies.ContractType;
using static Zenrinia.Grpc.Services.Companies.ContractType.ContractTypeGrpcService;
using static Zenrinia.Grpc.Services.Companies.EmployeeCategory.EmployeeCategoryGrpcService;
using Zenrinia.Spa.Rpc.Companies.EmployeeCategory;
using static Zenrinia.Grpc.Services.Companies.EmployeeClockingTerminal.EmployeeClockingTerminalGrpcService;
using Zenrinia.Spa.Rpc.Companies.EmployeeClockingTerminal;
using static Zenrinia.Grpc.Services.Companies.EmployeeCompetence.EmployeeCompetenceGrpcService;
using Zenrinia.Spa.Rpc.Companies.EmployeeCompetence;
using static Zenrinia.Grpc.Services.Companies.EmployeeLevel.EmployeeLevelGrpcService;
using Zenrinia.Spa.Rpc.Companies.EmployeeLevel;
using static Zenrinia.Grpc.Services.Companies.EmployeeTask.EmployeeTaskGrpcService;
using Zenrinia.Spa.Rpc.Companies.EmployeeTask;
using static Zenrinia.Grpc.Services.Companies.Qualification.QualificationGrpcService;
using Zenrinia.Spa.Rpc.Companies.Qualification;

namespace Zenrinia.Spa.Module.SubModules;

/// <summary>
/// Takes part through IDependencyInjectionModule, whose ContributeServices is the only entry point
/// this class exposes for adding its services.
/// </summary>
internal class CompaniesModule : IDependencyInjectionModule
{
    /// <summary>
    /// Supplied by the constructor; the gRPC client types are handed to it rather than added to
    /// services directly, so how those clients are set up is decided by its Add method, not in this
    /// class.
    /// </summary>
    private readonly GrpcClientRegistrationHelper _grpcHelper;

    public CompaniesModule(GrpcClientRegistrationHelper grpcHelper)
    {
        _grpcHelper = grpcHelper;
    }

    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // The client types can be named without their outer service class because each is a nested
        // type brought into scope by a using static directive above; adding a client needs both
        // such a directive and a line here.
        _grpcHelper.Add<ClockingTerminalGrpcServiceClient>();
        _grpcHelper.Add<CompaniesGroupGrpcServiceClient>();
        _grpcHelper.Add<CompanyGrpcServiceClient>();
        _grpcHelper.Add<ContractTypeGrpcServiceClient>();
        _grpcHelper.Add<CostCenterGrpcServiceClient>();
        _grpcHelper.Add<EmployeeGrpcServiceClient>();
        _grpcHelper.Add<EmployeeHistoryGrpcServiceClient>();
        _grpcHelper.Add<EmployeeFamilyMemberGrpcServiceClient>();
        _grpcHelper.Add<EmployeeCategoryGrpcServiceClient>();
        _grpcHelper.Add<EmployeeClockingTerminalGrpcServiceClient>();
        _grpcHelper.Add<EmployeeCompetenceGrpcServiceClient>();
        _grpcHelper.Add<EmployeeLevelGrpcServiceClient>();
        _grpcHelper.Add<EmployeeTaskGrpcServiceClient>();
        _grpcHelper.Add<PayExportConfigurationGrpcServiceClient>();
        _grpcHelper.Add<QualificationGrpcServiceClient>();

        // Each RPC is bound to its interface with scoped lifetime: one instance per DI scope,
        // shared by every consumer in that scope that asks for the interface, and swapping an
        // implementation only means changing its line here.
        services.AddScoped<IClockingTerminalRpc, ClockingTerminalRpc>();
        services.AddScoped<ICompaniesGroupRpc, CompaniesGroupRpc>();
        services.AddScoped<ICompanyRpc, CompanyRpc>();
        services.AddScoped<IContractTypeRpc, ContractTypeRpc>();
        services.AddScoped<ICostCenterRpc, CostCenterRpc>();
        services.AddScoped<IEmployeeRpc, EmployeeRpc>();
        services.AddScoped<IEmployeeHistoryRpc, EmployeeHistoryRpc>();
        services.AddScoped<IEmployeeHistoryRpc, EmployeeHistoryRpc>();
        services.AddScoped<IEmployeeFamilyMemberRpc, EmployeeFamilyMemberRpc>();
        services.AddScoped<IEmployeeCategoryRpc, EmployeeCategoryRpc>();
        services.AddScoped<IEmployeeClockingTerminalRpc, EmployeeClockingTerminalRpc>();
        services.AddScoped<IEmployeeCompetenceRpc, EmployeeCompetenceRpc>();
        services.AddScoped<IEmployeeLevelRpc, EmployeeLevelRpc>();
        services.AddScoped<IEmployeeTaskRpc, EmployeeTaskRpc>();
        services.AddScoped<IPayExportConfigurationRpc, PayExportConfigurationRpc>();
        services.AddScoped<IQualificationRpc, QualificationRpc>();

        // The visibility-period check is also scoped behind an interface, so it lives as long as
        // the scope that resolves it.
        services.AddScoped<IDataVisibilityPeriodCheckService, DataVisibilityPeriodCheckService>();

        // Shared state services are registered by concrete type only, so consumers must request
        // the class itself; being scoped, all consumers in one scope get the same instance and
        // whatever it holds.
        services.AddScoped<ClockingTerminalsSharedStateService>();
        services.AddScoped<CompaniesGroupsSharedStateService>();
        services.AddScoped<CompaniesSharedStateService>();
        services.AddScoped<CompanySettingsSharedStateService>();
        services.AddScoped<CostCentersSharedStateService>();
        services.AddScoped<EmployeeFamilyMembersSharedStateService>();
        services.AddScoped<EmployeeCategoriesSharedStateService>();
        services.AddScoped<EmployeeCompetencesSharedStateService>();
        services.AddScoped<EmployeeLevelsSharedStateService>();
        services.AddScoped<EmployeesSharedStateService>();
        services.AddScoped<EmployeeTasksSharedStateService>();
        services.AddScoped<EmployeesTreeNodesSharedStateService>();
        services.AddScoped<EmployeesPeriodsSharedStateService>();
        services.AddScoped<QualificationsSharedStateService>();

        // These two state services follow the same pattern, scoped and registered by class, so a
        // consumer asking for an interface would not find them.
        services.AddScoped<EmployeesStateService>();
        services.AddScoped<SubordinateEmployeesStateService>();

        // Transient, so every resolution gets a fresh validator. Both types are named from
        // Zenrinia.Spa.Views.Components, not from the imported Validators namespace.
        services.AddTransient<IValidator<Views.Components.Companies.EmployeeCategories.EmployeeCategoryEditDialogModel>,
            Views.Components.Companies.EmployeeCategories.EmployeeCategoryEditDialogModelValidator>();
        
        // Transient, so each component that resolves this view model gets its own instance and no
        // view state is shared between two components that show it.
        services.AddTransient<AbsentsPresentsComponentViewModel>();
    }
}
