/*
 * Adds the human resources area's services to the dependency injection container: thirteen scoped
 * state holders, then validators for edit, assign, creation and report dialogs, then transient
 * view models. Within one service scope each state holder exists once, so every view model or
 * dialog resolved there that asks for it shares the same instance and data. Validators and view
 * models are rebuilt on each request, and validators are found only through IValidator<T> of their
 * dialog model.
 */
using FluentValidation;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.Model.HR.EmployeeCourses;
using Zenrinia.Spa.Model.HR.EmployeeHealthChecks;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Validators.HR;
using Zenrinia.Spa.ViewModels.HR;
using Zenrinia.Spa.Views.Components.HR.CompanyAssets;
using Zenrinia.Spa.Views.Components.HR.Courses;
using Zenrinia.Spa.Views.Components.HR.DueDates;
using Zenrinia.Spa.Views.Components.HR.DueDateTypes;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseAssign;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseEdit;
using Zenrinia.Spa.Views.Components.HR.EmployeeEvents;
using Zenrinia.Spa.Views.Components.HR.EmployeeEventsCategories;
using Zenrinia.Spa.Views.Components.HR.EmployeeRisksAndDevices;
using Zenrinia.Spa.Views.Components.HR.EmployeeRisksAndDevices.DevicesDeliveryReport;
using Zenrinia.Spa.Views.Components.HR.PaymentBatches.Creation;
using Zenrinia.Spa.Views.Components.HR.PaymentBatches.Editing;
using Zenrinia.Spa.Views.Components.HR.ProtectionDevices;
using Zenrinia.Spa.Views.Components.HR.SanitaryAttributes;
using Zenrinia.Spa.Views.Components.HR.WorkRisks;

namespace Zenrinia.Spa.Module.SubModules;

internal class HRModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        // Services
        services.AddScoped<CompanyAssetsSharedStateService>();
        services.AddScoped<CompanyHRConfigurationSharedStateService>();
        services.AddScoped<CoursesSharedStateService>();
        services.AddScoped<EmployeeCoursesSharedStateService>();
        services.AddScoped<DueDatesSharedStateService>();
        services.AddScoped<DueDateTypesSharedStateService>();
        services.AddScoped<EmployeeEventsSharedStateService>();
        services.AddScoped<EmployeeEventsCategoriesSharedStateService>();
        services.AddScoped<EmployeeHealthChecksSharedStateService>();
        services.AddScoped<PaymentBatchesSharedStateService>();
        services.AddScoped<ProtectionDevicesSharedStateService>();
        services.AddScoped<SanitaryAttributesSharedStateService>();
        services.AddScoped<WorkRisksSharedStateService>();

        // Validators
        services.AddTransient<IValidator<CompanyAssetEditDialogModel>, CompanyAssetEditDialogModelValidator>();
        services.AddTransient<IValidator<CourseEditDialogModel>, CourseEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeCourseAssignDialogModel>, EmployeeCourseAssignDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeCourseEditDialogModel>, EmployeeCourseEditDialogModelValidator>();
        // Course renewals and course sessions have their own dialog models and therefore their own
        // validators, separate from the course edit and assign validators.
        services.AddTransient<IValidator<EmployeeCourseRenewalEditDialogModel>, EmployeeCourseRenewalEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeCourseSessionEditDialogModel>, EmployeeCourseSessionEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeDueDateEditDialogModel>, EmployeeDueDateEditDialogModelValidator>();
        services.AddTransient<IValidator<DueDateTypeEditDialogModel>, DueDateTypeEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeEventEditDialogModel>, EmployeeEventEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeEventsCategoryEditDialogModel>, EmployeeEventsCategoryEditDialogModelValidator>();
        services.AddTransient<IValidator<EmployeeHealthCheckAttributeEditDialogModel>, EmployeeHealthCheckAttributeEditDialogModelValidator>();
        // Payment batch creation and editing use different dialog models, so each gets its own
        // validator even though both concern payment batches.
        services.AddTransient<IValidator<PaymentBatchCreationDialogModel>, PaymentBatchCreationDialogModelValidator>();
        services.AddTransient<IValidator<PaymentBatchEditDialogModel>, PaymentBatchEditDialogModelValidator>();
        services.AddTransient<IValidator<ProtectionDeviceEditDialogModel>, ProtectionDeviceEditDialogModelValidator>();
        services.AddTransient<IValidator<RisksAndDevicesFromEmployeeTaskDialogModel>, RisksAndDevicesFromEmployeeTaskDialogModelValidator>();
        services.AddTransient<IValidator<SanitaryAttributeEditDialogModel>, SanitaryAttributeEditDialogModelValidator>();
        services.AddTransient<IValidator<WorkRiskEditDialogModel>, WorkRiskEditDialogModelValidator>();
        services.AddTransient<IValidator<DevicesDeliveryReportDialogModel>, DevicesDeliveryReportDialogModelValidator>();
        // These partially qualified names resolve through the enclosing Zenrinia.Spa namespace.
        // The health check edit and assign types come from namespaces not imported above, so they
        // are written out here.
        services.AddTransient<IValidator<Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckEdit.EmployeeHealthCheckEditDialogModel>,
            Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckEdit.EmployeeHealthCheckEditDialogModelValidator>();
        services.AddTransient<IValidator<Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckAssign.EmployeeHealthCheckAssignDialogModel>,
            Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckAssign.EmployeeHealthCheckAssignDialogModelValidator>();
        // This validator sits next to its model in a reporting namespace rather than under Views,
        // but it is keyed the same way, by IValidator of the report dialog model.
        services.AddTransient<IValidator<Model.Reporting.CoursesPerformed.CoursesPerformedReportDialogModel>,
            Model.Reporting.CoursesPerformed.CoursesPerformedReportDialogModelValidator>();

        // View models
        services.AddTransient<CompanyAssetsComponentViewModel>();
        services.AddTransient<CoursesComponentViewModel>();

        services.AddTransient<DataVariationsQueryComponentViewModel>();
        // Resolves through the enclosing Zenrinia.Spa namespace without a using directive for
        // DueDatesRegister.
        services.AddTransient<Views.Components.HR.DueDatesRegister.DueDatesRegisterComponentViewModel>();
        // Dialog view models and component view models are treated alike by the container, and
        // each is built fresh per request.
        services.AddTransient<EmployeeCoursesDialogViewModel>();
        services.AddTransient<EmployeeCoursesQueryComponentViewModel>();
        services.AddTransient<EmployeeDueDatesDialogViewModel>();
        services.AddTransient<DueDateTypesComponentViewModel>();
        services.AddTransient<EmployeeEventsDialogViewModel>();
        services.AddTransient<EmployeeEventsCategoriesComponentViewModel>();
        services.AddTransient<EmployeeHealthChecksDialogViewModel>();
        services.AddTransient<EmployeeHealthChecksQueryComponentViewModel>();
        services.AddTransient<PaymentBatchesComponentViewModel>();
        services.AddTransient<ProtectionDevicesComponentViewModel>();
        services.AddTransient<SanitaryAttributesComponentViewModel>();
        services.AddTransient<WorkRisksComponentViewModel>();
    }
}
