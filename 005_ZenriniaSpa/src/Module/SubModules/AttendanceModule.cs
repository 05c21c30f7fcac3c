/*
 * Registers the attendance area. It adds scoped shared state services for base voices, clocking
 * causals, custom clocking formats, computed voices and reclassification schemas. It adds
 * transient FluentValidation validators for edit, creation, export, report, request and timesheet
 * dialog models, and transient view models for the timesheet pages and attendance list components.
 * Because view models are transient, two components that inject the same view model class get
 * separate instances, and anything they must share goes through the scoped state services, which
 * in Blazor WebAssembly keep one instance for the app's lifetime.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.ViewModels.Activities.TimesheetPageComponent;
using Zenrinia.Spa.Views.Components.Attendance.AbsenceProofs;
using Zenrinia.Spa.Views.Components.Attendance.BaseVoices.BaseVoiceEdit;
using Zenrinia.Spa.Views.Components.Administration.ClockingCustomFormats;
using Zenrinia.Spa.Views.Components.Attendance.ClockingCausals;
using Zenrinia.Spa.Views.Components.Attendance.ClosingDates;
using Zenrinia.Spa.Views.Components.Attendance.ComputedVoices;
using Zenrinia.Spa.Views.Components.Attendance.ComputedVoiceItems;
using Zenrinia.Spa.Views.Components.Attendance.DailyTimesheet;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeAbsencePlan;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests;
using Zenrinia.Spa.Views.Components.Attendance.Holidays;
using Zenrinia.Spa.Views.Components.Attendance.PlannedTimes;
using Zenrinia.Spa.Views.Components.Attendance.PlannedTimes.PlannedTimesCreation;
using Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemas;
using Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemaOperations;
using Zenrinia.Spa.Views.Components.Attendance.ResultTotals;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet;
using Zenrinia.Spa.Views.Components.Attendance.WorkingDayAnomalies;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Validators.Attendance.Dialogs;
using Zenrinia.Spa.Validators.Attendance.EmployeeRequests;
using Zenrinia.Spa.Validators.Attendance.Totalizers;
using Zenrinia.Spa.Model.Attendance.Totalizers;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsencesExport;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.AbsenceRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.AvailabilityRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.FreeRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.CancellationRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.ClockingRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.OvertimeRequest;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ClockingEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayResultsEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ReplaceResultsInSelection;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;
using Zenrinia.Spa.ViewModels.Attendance.BaseVoicesComponent;
using Zenrinia.Spa.ViewModels.Attendance.EmployeesTotalizersComponent;
using Zenrinia.Spa.ViewModels.Attendance.HolidaysComponent;
using Zenrinia.Spa.Views.Components.Attendance.PlannedTimes.PlannedTimeEdit;
using Zenrinia.Spa.Views.Components.Export.Attendance.EmployeesTimesPlanningExcelReport;
using Zenrinia.Spa.Views.Components.Export.Attendance.PayExport;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;

namespace Zenrinia.Spa.Module.SubModules;

internal class AttendanceModule : IDependencyInjectionModule
{
    /// <summary>
    /// Only adds service descriptors; nothing is constructed until a component first resolves one
    /// of these types.
    /// </summary>
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        #region State Services
        
        // These five are the only scoped registrations in this module, so every view model or
        // dialog injecting one of them works on the same instance.
        services.AddScoped<BaseVoicesSharedStateService>();
        
        services.AddScoped<ClockingCausalsSharedStateService>();
        
        services.AddScoped<ClockingCustomFormatsSharedStateService>();
        
        services.AddScoped<ComputedVoicesSharedStateService>();

        services.AddScoped<ReclassificationSchemasSharedStateService>();

        #endregion
        
        
        #region Validators
        
        // Each validator is keyed by its exact model type: resolving
        // IValidator<BaseVoiceEditDialogModel> yields BaseVoiceEditDialogModelValidator, and a
        // model with no registration in any module has no validator in the container.
        services.AddTransient<IValidator<BaseVoiceEditDialogModel>, BaseVoiceEditDialogModelValidator>();
        
        services.AddTransient<IValidator<ClockingCausalEditDialogModel>, ClockingCausalEditDialogModelValidator>();
        
        services.AddTransient<IValidator<ClockingCustomFormatEditDialogModel>, ClockingCustomFormatEditDialogModelValidator>();
        
        services.AddTransient<IValidator<ClosingDatesEditDialogModel>, ClosingDatesEditDialogModelValidator>();
        
        services.AddTransient<IValidator<ComputedVoiceEditDialogModel>, ComputedVoiceEditDialogModelValidator>();
        
        services.AddTransient<IValidator<ComputedVoiceItemEditDialogModel>, ComputedVoiceItemEditDialogModelValidator>();
        
        services.AddTransient<IValidator<HolidayEditDialogModel>, HolidayEditDialogModelValidator>();

        // Creation models are validated the same way as edit dialog models; the container matches
        // only the closed generic type, not any naming suffix.
        services.AddTransient<IValidator<PlannedTimesCreationModel>, PlannedTimesCreationModelValidator>();
        
        services.AddTransient<IValidator<PlannedTimeEditDialogModel>, PlannedTimeEditDialogModelValidator>();
        
        services.AddTransient<IValidator<ReclassificationSchemaEditDialogModel>, ReclassificationSchemaEditDialogModelValidator>();
        
        services.AddTransient<IValidator<ReclassificationSchemaOperationEditDialogModel>, ReclassificationSchemaOperationEditDialogModelValidator>();
        
        // Validators for dialog models from the Export and Reporting component namespaces are
        // registered in this module as well.
        services.AddTransient<IValidator<EmployeesTimesPlanningExcelReportDialogModel>, EmployeesTimesPlanningExcelReportDialogModelValidator>();
        
        services.AddTransient<IValidator<PayExportDialogModel>, PayExportDialogModelValidator>();
        
        services.AddTransient<IValidator<AttendancesReportDialogModel>, AttendancesReportDialogModelValidator>();

        // The timesheet, request and absence dialogs of the common library.
        services.AddTransient<IValidator<AbsenceProofsCreationModel>, AbsenceProofsCreationModelValidator>();
        // Same transient, exact-type rule as above; adding a dialog to this group needs both its
        // model and its validator namespaces imported at the top of the file.
        services.AddTransient<IValidator<AbsencesExportDialogModel>, AbsencesExportDialogModelValidator>();
        services.AddTransient<IValidator<AssignedTotalizerEditDialogModel>, AssignedTotalizerEditDialogModelValidator>();
        services.AddTransient<IValidator<ClockingEditDialogModel>, ClockingEditDialogModelValidator>();
        // Bound to CurrentResult2 itself, so this validator is returned wherever
        // IValidator<CurrentResult2> is injected, separately from the ResultEditDialogModel
        // validator on the next line.
        services.AddTransient<IValidator<CurrentResult2>, ResultEditDialogCurrentResultValidator>();
        services.AddTransient<IValidator<ResultEditDialogModel>, ResultEditDialogModelValidator>();
        services.AddTransient<IValidator<DayResultsEditDialogModel>, DayResultsEditDialogModelValidator>();
        services.AddTransient<IValidator<ReplaceResultsInSelectionDialogModel>, ReplaceResultsInSelectionDialogModelValidator>();
        services.AddTransient<IValidator<AbsenceRequestModel>, AbsenceRequestModelValidator>();
        services.AddTransient<IValidator<CancellationRequestModel>, CancellationRequestModelValidator>();
        services.AddTransient<IValidator<ClockingRequestModel>, ClockingRequestModelValidator>();
        services.AddTransient<IValidator<OvertimeRequestModel>, OvertimeRequestModelValidator>();
        services.AddTransient<IValidator<AvailabilityRequestModel>, AvailabilityRequestModelValidator>();
        services.AddTransient<IValidator<FreeRequestModel>, FreeRequestModelValidator>();
        #endregion
        
        #region View Models
        
        // Transient: every page that injects it gets a new instance, so view state held in it does
        // not survive the page component being recreated.
        services.AddTransient<TimesheetPageComponentViewModel>();

        services.AddTransient<AbsenceProofsComponentViewModel>();
        
        services.AddTransient<ClockingCustomFormatsComponentViewModel>();

        services.AddTransient<EmployeesAbsencePlanComponentViewModel>();
        
        services.AddTransient<BaseVoicesComponentViewModel>();
        
        services.AddTransient<ClockingCausalsComponentViewModel>();
        
        services.AddTransient<ComputedVoicesComponentViewModel>();

		services.AddTransient<HolidaysComponentViewModel>();

		services.AddTransient<PlannedTimesComponentViewModel>();

		services.AddTransient<EmployeeRequestsComponentViewModel>();
		
		services.AddTransient<EmployeesTotalizersComponentViewModel>();
		
		services.AddTransient<ReclassificationSchemasComponentViewModel>();
		
		services.AddTransient<ResultTotalsComponentViewModel>();
		
		services.AddTransient<WorkingDayAnomaliesComponentViewModel>();

		// The full and daily timesheet view models are separate transient types, so a full and a
		// daily timesheet component never share a view model instance; any data they share has to
		// pass through a scoped service.
		services.AddTransient<TimesheetViewModel>();

		services.AddTransient<DailyTimesheetViewModel>();
        #endregion
    }
}
