/*
 * Registers the jobs and expenses area with dependency injection. It adds two scoped domain
 * services, six gRPC client types handed to the helper, six RPC interfaces with scoped
 * implementations and eight state services by concrete type. Two transient validators for dialog
 * models and four transient view models complete it. Scoped entries are shared within a DI scope,
 * while validators and view models are created anew on every resolution.
 */
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using static Zenrinia.Grpc.Services.Jobs.Customer.CustomerGrpcService;
using static Zenrinia.Grpc.Services.Jobs.ExpenseCausal.ExpenseCausalGrpcService;
using static Zenrinia.Grpc.Services.Jobs.ExpenseEntry.ExpenseEntryGrpcService;
using static Zenrinia.Grpc.Services.Jobs.Job.JobGrpcService;
using static Zenrinia.Grpc.Services.Jobs.JobArea.JobAreaGrpcService;
using static Zenrinia.Grpc.Services.Jobs.JobType.JobTypeGrpcService;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.JobsAndExpenses.Dialogs;
using Zenrinia.Spa.Rpc.Jobs.Customers;
using Zenrinia.Spa.Rpc.Jobs.ExpenseCausal;
using Zenrinia.Spa.Rpc.Jobs.ExpenseEntry;
using Zenrinia.Spa.Rpc.Jobs.JobAreas;
using Zenrinia.Spa.Rpc.Jobs.Job;
using Zenrinia.Spa.Rpc.Jobs.JobTypes;
using Zenrinia.Spa.Services.JobsAndExpenses;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Validators.JobsAndExpenses.Dialogs;
using Zenrinia.Spa.ViewModels.JobsAndExpenses.ExpenseTotalsComponent;
using Zenrinia.Spa.ViewModels.JobsAndExpenses.JobTotalsComponent;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntries;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntryEdit;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.JobEntries;

namespace Zenrinia.Spa.Module.SubModules;

internal class JobsModule : IDependencyInjectionModule
{
    private readonly GrpcClientRegistrationHelper _grpcHelper;

    public JobsModule(GrpcClientRegistrationHelper grpcHelper)
    {
        _grpcHelper = grpcHelper;
    }

    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Naming and totals services are bound to interfaces and scoped, so consumers within one
        // scope reuse a single instance of each.
        services.AddScoped<IJobNamingService,
            JobNamingService>();
        services.AddScoped<IJobTotalsService, JobTotalsService>();

        _grpcHelper.Add<CustomerGrpcServiceClient>();
        _grpcHelper.Add<ExpenseCausalGrpcServiceClient>();
        _grpcHelper.Add<ExpenseEntryGrpcServiceClient>();
        _grpcHelper.Add<JobGrpcServiceClient>();
        _grpcHelper.Add<JobAreaGrpcServiceClient>();
        _grpcHelper.Add<JobTypeGrpcServiceClient>();

        services.AddScoped<ICustomerRpc, CustomerRpc>();
        services.AddScoped<IExpenseCausalRpc, ExpenseCausalRpc>();
        services.AddScoped<IExpenseEntryRpc, ExpenseEntryRpc>();
        // IJobAreaRpc is added before IJobRpc, the reverse of the client order above; the order of
        // distinct service types has no effect on resolution.
        services.AddScoped<IJobAreaRpc, JobAreaRpc>();
        services.AddScoped<IJobRpc, JobRpc>();
        services.AddScoped<IJobTypeRpc, JobTypeRpc>();

        services.AddScoped<CompanyJobsConfigurationSharedStateService>();
        services.AddScoped<EmployeeJobsStateService>();
        services.AddScoped<JobsStateService>();
        services.AddScoped<JobsSharedStateService>();
        services.AddScoped<CustomersSharedStateService>();
        services.AddScoped<ExpenseCausalsSharedStateService>();
        services.AddScoped<JobAreasSharedStateService>();
        services.AddScoped<JobTypesSharedStateService>();

        // FluentValidation validators are resolved through IValidator<T> keyed by the dialog model
        // type, so asking for IValidator<ExpenseEntryEditDialogModel> yields this validator;
        // transient lifetime gives each request a fresh one.
        services
            .AddTransient<IValidator<ExpenseEntryEditDialogModel>,
                ExpenseEntryEditDialogModelValidator>();
        
        services
            .AddTransient<IValidator<ExpenseApprovalStateSelectionDialogModel>,
                ExpenseApprovalStateSelectionDialogModelValidator>();

        // Each totals or editor component gets its own view model, so state in one is not seen by
        // another instance of the same component.
        services.AddTransient<JobTotalsComponentViewModel>();
        services.AddTransient<ExpenseTotalsComponentViewModel>();
        services.AddTransient<ExpenseEntriesEditorViewModel>();
        services.AddTransient<JobEntriesWeeklyEditorViewModel>();
    }
}
