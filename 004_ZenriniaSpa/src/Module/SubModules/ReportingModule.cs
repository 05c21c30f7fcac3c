/*
 * Registers the reporting gRPC clients through the injected helper, along with scoped Rpc
 * implementations for the three report services. It also registers FluentValidation validators for
 * three timesheet report dialog models.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using FluentValidation;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Grpc.Services.Reporting.AccessesReport;
using Zenrinia.Grpc.Services.Reporting.AttendancesReport;
using Zenrinia.Grpc.Services.Reporting.HRReport;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Rpc.Reporting.AccessesReport;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport;
using Zenrinia.Spa.Rpc.Reporting.HRReport;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;

namespace Zenrinia.Spa.Module.SubModules
{
    internal class ReportingModule : IDependencyInjectionModule
    {
        private readonly GrpcClientRegistrationHelper _grpcHelper;

        public ReportingModule(GrpcClientRegistrationHelper grpcHelper)
        {
            _grpcHelper = grpcHelper;
        }

        public void ContributeServices(IServiceCollection services, IConfiguration configuration)
        {
            
            _grpcHelper.Add<AccessesReportGrpcService.AccessesReportGrpcServiceClient>();
            _grpcHelper.Add<AttendancesReportGrpcService.AttendancesReportGrpcServiceClient>();
            _grpcHelper.Add<HRReportGrpcService.HRReportGrpcServiceClient>();
            // Each report Rpc gets one instance per DI scope. A later registration of the same
            // interface would take precedence for single resolution.
            services.AddScoped<IAccessesReportRpc, AccessesReportRpc>();
            services.AddScoped<IAttendancesReportRpc, AttendancesReportRpc>();
            services.AddScoped<IHRReportRpc, HRReportRpc>();
            // Transient lifetime builds a new validator on every resolution, so validator state is
            // not shared between dialogs. Each validator is resolved through IValidator of its
            // dialog model type.
            services.AddTransient<IValidator<DailyTimesheetReportDialogModel>, DailyTimesheetReportDialogModelValidator>();
            services.AddTransient<IValidator<WeeklyTimesheetReportDialogModel>, WeeklyTimesheetReportDialogModelValidator>();
            services.AddTransient<IValidator<MonthlyTimesheetReportDialogModel>, MonthlyTimesheetReportDialogModelValidator>();
        }
    }
}
