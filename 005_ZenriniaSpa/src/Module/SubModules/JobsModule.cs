/*
 * Registers the jobs and expenses area's form validators and view models with the dependency
 * injection container. All of them are transient, so each request builds a new object.
 */
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.ViewModels.JobsAndExpenses;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.Customers;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseCausals;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.JobAreas;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs.SubJobs;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.JobTypes;

namespace Zenrinia.Spa.Module.SubModules;

internal class JobsModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Validators
        services.AddTransient<IValidator<CustomerEditDialogModel>, CustomerEditDialogModelValidator>();
        services.AddTransient<IValidator<ExpenseCausalEditDialogModel>, ExpenseCausalEditDialogModelValidator>();
        services.AddTransient<IValidator<JobAreaEditDialogModel>, JobAreaEditDialogModelValidator>();
        services.AddTransient<IValidator<JobEditDialogModel>, JobEditDialogModelValidator>();
        services.AddTransient<IValidator<JobTypeEditDialogModel>, JobTypeEditDialogModelValidator>();
        services.AddTransient<IValidator<SubJobEditDialogModel>, SubJobEditDialogModelValidator>();

        // View models
        services.AddTransient<CustomersComponentViewModel>();
        services.AddTransient<ExpenseCausalsComponentViewModel>();
        services.AddTransient<JobAreasComponentViewModel>();
        services.AddTransient<JobsComponentViewModel>();
        services.AddTransient<JobTypesComponentViewModel>();
    }
}
