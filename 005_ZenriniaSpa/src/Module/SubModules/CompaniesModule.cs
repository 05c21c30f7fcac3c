/*
 * Adds the companies area's services to the dependency injection container in three groups: state
 * holders, form validators and view models. The state holders are scoped. Within one service
 * scope, every view model, validator or component that asks for one gets the same instance and
 * sees the same data. Validators and view models are transient, so each request builds a fresh
 * object. Validators are registered only under IValidator<T> of their dialog model, so consumers
 * must ask for them that way.
 */
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.Model.Companies.Dialogs;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Validators.Companies;
using Zenrinia.Spa.Views.Components.Companies.ClockingTerminals;
using Zenrinia.Spa.Views.Components.Companies.CompaniesGroups;
using Zenrinia.Spa.Views.Components.Companies.Companies;
using Zenrinia.Spa.Views.Components.Companies.CompanySettings;
using Zenrinia.Spa.Views.Components.Companies.ContractTypes;
using Zenrinia.Spa.Views.Components.Companies.CostCenters;
using Zenrinia.Spa.Views.Components.Companies.Dialogs;
using Zenrinia.Spa.Views.Components.Companies.EmployeeCompetences;
using Zenrinia.Spa.Views.Components.Companies.EmployeeFamilyMembers;
using Zenrinia.Spa.Views.Components.Companies.Employees;
using Zenrinia.Spa.Views.Components.Companies.EmployeeLevels;
using Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy;
using Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy.Export;
using Zenrinia.Spa.Views.Components.Companies.EmployeeTasks;
using Zenrinia.Spa.Views.Components.Companies.PayExportConfigurations;
using Zenrinia.Spa.Views.Components.Companies.PrintSettings;
using Zenrinia.Spa.Views.Components.Companies.Qualifications;

namespace Zenrinia.Spa.Module.SubModules;

/// <summary>
/// Only appends registrations to the collection it is given and keeps no state of its own, so one
/// instance can contribute to any number of collections.
/// </summary>
internal class CompaniesModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Services
        services.AddScoped<ClockingTerminalsSharedStateService>();
        // Each state class is registered under its concrete type, so consumers must depend on the
        // class itself. Asking for an interface or base type finds nothing from these lines.
        services.AddScoped<ContractTypesSharedStateService>();
        services.AddScoped<CostCentersSharedStateService>();
        services.AddScoped<EmployeeCompetencesSharedStateService>();
        services.AddScoped<EmployeeLevelsSharedStateService>();
        services.AddScoped<EmployeeTasksSharedStateService>();
        services.AddScoped<PayExportConfigurationsSharedStateService>();

        // Validators
        services.AddTransient<IValidator<ClockingTerminalEditDialogModel>, ClockingTerminalEditDialogModelValidator>();
        // Each validator is keyed by its closed generic interface, so a dialog holding a
        // CompanyEditDialogModel gets its validator by requesting
        // IValidator<CompanyEditDialogModel>. If a second registration for the same model were
        // added, a single-service request would return the last one added, while
        // IEnumerable<IValidator<T>> would return both.
        services.AddTransient<IValidator<CompaniesGroupEditDialogModel>, CompaniesGroupEditDialogModelValidator>();
        services.AddTransient<IValidator<CompanyEditDialogModel>, CompanyEditDialogModelValidator>();
        services.AddTransient<IValidator<CompanySettingsEditDialogModel>, CompanySettingsEditDialogModelValidator>();
        services.AddTransient<IValidator<ContractTypeEditDialogModel>, ContractTypeEditDialogModelValidator>();
        services.AddTransient<IValidator<CostCenterEditDialogModel>, CostCenterEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeCompetenceEditDialogModel>, EmployeeCompetenceEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeesHierarchyExportDialogModel>, EmployeesHierarchyExportDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeFamilyMemberEditDialogModel>, EmployeeFamilyMemberEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeEditDialogModel>, EmployeeEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeLevelEditDialogModel>, EmployeeLevelEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeTaskEditDialogModel>, EmployeeTaskEditDialogModelValidator>();
        services.AddTransient<IValidator<PayExportConfigurationEditDialogModel>, PayExportConfigurationEditDialogModelValidator>();
        // The selection dialog is validated the same way as the edit dialogs. A dialog model with
        // no line here has no validator in the container, and constructor injection of one throws
        // InvalidOperationException when the consumer is resolved.
        services.AddTransient<IValidator<EmployeeCategorySelectionDialogModel>, EmployeeCategorySelectionDialogModelValidator>();
        services.AddTransient<IValidator<PrintSettingsEditDialogModel>, PrintSettingsEditDialogModelValidator>();
        services.AddTransient<IValidator<QualificationEditDialogModel>, QualificationEditDialogModelValidator>();

        // View models
        services.AddTransient<ClockingTerminalsComponentViewModel>();
        services.AddTransient<CompaniesComponentViewModel>();
        services.AddTransient<CompaniesGroupsComponentViewModel>();
        services.AddTransient<ContractTypesComponentViewModel>();
        services.AddTransient<CostCentersComponentViewModel>();
        services.AddTransient<EmployeeCompetencesComponentViewModel>();
        services.AddTransient<EmployeeLevelsComponentViewModel>();
        services.AddTransient<EmployeeTasksComponentViewModel>();
        services.AddTransient<EmployeeFamilyMembersDialogViewModel>();
        services.AddTransient<EmployeesComponentViewModel>();
        services.AddTransient<EmployeesGridComponentViewModel>();
        services.AddTransient<EmployeesHierarchyComponentViewModel>();
        services.AddTransient<QualificationsComponentViewModel>();
    }
}
