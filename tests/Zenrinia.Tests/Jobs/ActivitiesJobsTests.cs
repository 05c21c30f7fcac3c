using System;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Services.Companies.Employee;
using Zenrinia.Grpc.Services.Attendance.WorkingDayAnomaly;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Metadata.Attendance;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Components.Attendance.WorkingDayAnomalies;
using Zenrinia.Spa.Views.Components.Attendance.DailyTimesheet;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;
using Zenrinia.Spa.Views.Components.Attendance.AbsenceProofs;
using Zenrinia.Spa.Views.Components.Attendance.ResultTotals;
using Zenrinia.Spa.Views.Components.Companies.AbsentsPresents;
using Zenrinia.Spa.Rpc.Attendance.AbsenceProof;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Application;
using Zenrinia.Spa.Rpc.Application.Tasks;
using Zenrinia.Spa.Rpc.Attendance.PlannedTime;
using Zenrinia.Spa.ViewModels.Application.TasksQueueComponent;
using Zenrinia.Spa.Views.Components.Attendance.PlannedTimes;
using Zenrinia.Spa.Views.Components.Attendance.PlannedTimes.PlannedTimesCreation;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Tests.Jobs
{
    // The Activities jobs (T1-T17 of shared/JOBS.md) of the administrator on the seeded "Demo Company": the screens'
    // own view models, facades and Rpc, as the screens call them when the user does the job.
    [Collection(StandInServerCollection.Name)]
    public class ActivitiesJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        private async Task<IServiceProvider> SignInAsync(IServiceScope scope)
        {
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);
            return scope.ServiceProvider;
        }

        // The clockings the back end holds for an employee: time and direction.
        private string[] StoredClockings(long idEmployee) => server.Store.Query(ClockingDto.Descriptor, null).Cast<ClockingDto>()
            .Where(o => o.IdAssociatedEmployee == idEmployee)
            .Select(o => $"{o.FinalDateTimeClockingUtc.ToDateTime():HH:mm} {o.FinalDirection}").ToArray();

        [Fact]
        public async Task T1_monthly_timesheet_adds_a_clocking_to_a_day_and_refuses_an_empty_result()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            var screen = services.GetRequiredService<TimesheetViewModel>();
            screen.Init();
            await screen.InitAsync();
            // As the timesheet page gives it the employees the user sees.
            var employees = await services.GetRequiredService<EmployeesSharedStateService>().GetEntitiesAsync();
            await screen.SetEmployeesItemsAsync(employees.ToValueLabels().ToValueLabels());

            await screen.SetEmployeeAndPeriodAsync(3, 2026, 2);
            var day = screen.Data.TimesheetDataRows.Select(o => o.DayData).Single(o => o.Date == new DateTime(2026, 2, 10));
            var clocking = screen.CreateNewManualClocking(day, 1);
            clocking.SourceDateTimeClocking = clocking.FinalDateTimeClocking = day.Date.AddHours(17);
            await screen.SaveClockingAsync(clocking, false);

            Assert.Equal(28, screen.Data.TimesheetDataRows.Count());
            Assert.Equal(["17:00 ClockingDirectionOut"], StoredClockings(3));
            Assert.False(await ListScreenJob.IsValidAsync(services, new ResultEditDialogModel()));
        }

        [Fact]
        public async Task T2_daily_timesheet_lists_the_days_employees_and_adds_their_clockings()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            var screen = services.GetRequiredService<DailyTimesheetViewModel>();
            screen.Init();
            // As the screen opens: the day of every employee the user sees.
            screen.Data.IdEmployeesToShow = [1, 2, 3, 4];
            await screen.InitAsync();

            var row = screen.Data.TimesheetDataRows.Single(o => o.DayData.IdEmployee == 4).DayData;
            var clocking = screen.CreateNewManualClocking(row, null);
            clocking.SourceDateTimeClocking = clocking.FinalDateTimeClocking = row.Date.AddHours(8.5);
            await screen.SaveClockingAsync(clocking, false);

            Assert.Equal([2, 1, 4, 3], screen.Data.TimesheetDataRows.Select(o => o.DayData.IdEmployee));
            Assert.Equal(["08:30 ClockingDirectionIn"], StoredClockings(4));
        }

        [Fact]
        public async Task T3_anomalies_are_listed_with_the_employees_names()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            // What the back end's computation found for Giulia Bianchi (2).
            server.Store.Store(new WorkingDayAnomalyDataDto { IdEmployee = 2, Date = Timestamp.FromDateTime(new DateTime(2026, 3, 2, 0, 0, 0, DateTimeKind.Utc)),
                AnomalyType = WorkingDayAnomalyType.EvenClockings, AnomalyLevel = WorkingDayAnomalyLevel.Blocking });
            var screen = services.GetRequiredService<WorkingDayAnomaliesComponentViewModel>();
            await screen.InitAsync();
            screen.SearchFormModel.FromDate = screen.SearchFormModel.ToDate = new DateTime(2026, 3, 2);

            await screen.PerformSearchAsync([2]);

            var descriptor = new WorkingDayAnomalyDataViewDescriptor();
            descriptor.Build();
            var columns = new GridBaseHelper().BuildColumnsFromMetadata<WorkingDayAnomalyDataView>(descriptor.Fields);
            var row = Assert.Single(screen.DataItems);
            var cells = columns.Where(o => o.Visible).Select(o => typeof(WorkingDayAnomalyDataView).GetProperty(o.Field)!.GetValue(row)?.ToString());
            Assert.Equal([row.Id.ToString(), "Bianchi Giulia", row.Date.ToString(), "Even clockings", "Blocking"], cells);
        }
    

        [Fact]
        public async Task T4_absence_proofs_are_listed_for_the_period_and_deleted()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            var absenceProofRpc = services.GetRequiredService<IAbsenceProofRpc>();
            var day = new DateTime(2026, 4, 6);
            var first = await absenceProofRpc.SaveAbsenceProofAsync(new AbsenceProof2 { IdEmployee = 1, BeginTime = day, EndTime = day.AddDays(1), IdVoice = 1 });
            await absenceProofRpc.SaveAbsenceProofAsync(new AbsenceProof2 { IdEmployee = 2, BeginTime = day, EndTime = day.AddDays(1), IdVoice = 1 });
            var screen = services.GetRequiredService<AbsenceProofsComponentViewModel>();
            await screen.InitAsync();
            screen.SearchFormModel.FromDate = screen.SearchFormModel.ToDate = day;

            await screen.PerformSearchAsync([1, 2]);
            var listed = screen.DataItems.Select(o => AbsenceProofDataView.EmployeesLabels[o.IdEmployee]).ToArray();
            await absenceProofRpc.DeleteAbsenceProofAsync(first.Id);
            await screen.PerformSearchAsync([1, 2]);

            Assert.Equal(["Rossi Mario", "Bianchi Giulia"], listed);
            Assert.Equal([2], screen.DataItems.Select(o => o.IdEmployee));
        }

        [Fact]
        public async Task T12_absent_present_employees_are_asked_by_state_and_category()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            // What the back end finds from the clockings: Giulia Bianchi (2, Office) present.
            server.Store.Store(new AbsentPresentDto { IdEmployee = 2, IsPresent = true });
            var screen = services.GetRequiredService<AbsentsPresentsComponentViewModel>();
            screen.Init();
            await screen.InitAsync();
            screen.SearchFormModel.SearchTypeSelected = AbsentPresentSearchType.Presents;

            await screen.PerformSearchAsync([2]);

            var row = Assert.Single(screen.DataItems);
            Assert.Equal(("Giulia Bianchi", true), (row.EmployeeName, row.IsPresent));
            Assert.Equal("Office", AbsentPresentDataView.EmployeeCategoriesLabels[row.IdEmployeeCategory].Trim());
        }

        [Fact]
        public async Task T13_voice_totals_are_asked_for_the_period_and_employees()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            var screen = services.GetRequiredService<ResultTotalsComponentViewModel>();
            await screen.InitAsync();
            screen.SearchFormModel.FromDate = new DateTime(2026, 1, 1);
            screen.SearchFormModel.ToDate = new DateTime(2026, 1, 31);

            await screen.PerformSearchAsync([1, 2], []);

            Assert.Empty(screen.DataItems);
        }
    

        [Fact]
        public async Task T5_availabilities_are_listed_edited_and_deleted_and_reversed_dates_refused()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            var plannedTimeRpc = services.GetRequiredService<IPlannedTimeRpc>();
            var day = new DateTime(2026, 5, 4);
            var first = await plannedTimeRpc.SavePlannedTimeAsync(new PlannedTime2 { IdEmployee = 1, BeginTime = day.AddHours(9), EndTime = day.AddHours(13), Notes = "First" });
            await plannedTimeRpc.SavePlannedTimeAsync(new PlannedTime2 { IdEmployee = 2, BeginTime = day.AddHours(14), EndTime = day.AddHours(18), Notes = "Second" });
            var screen = services.GetRequiredService<PlannedTimesComponentViewModel>();
            await screen.InitAsync();
            screen.SearchFormModel.FromDate = screen.SearchFormModel.ToDate = day;

            await screen.PerformSearchAsync([1, 2]);
            var listed = screen.DataItems.Select(o => o.Notes).ToArray();
            first.Notes = "First edited";
            await plannedTimeRpc.SavePlannedTimeAsync(first);
            await plannedTimeRpc.DeletePlannedTimesAsync([screen.DataItems.Single(o => o.IdEmployee == 2).Id]);
            await screen.PerformSearchAsync([1, 2]);

            Assert.Equal(["First", "Second"], listed);
            Assert.Equal(["First edited"], screen.DataItems.Select(o => o.Notes));
            Assert.False(await ListScreenJob.IsValidAsync(services, new PlannedTimesCreationModel { DateStart = day, DateEnd = day.AddDays(-1) }));
        }

        [Fact]
        public async Task T11_processing_queue_lists_the_queued_tasks_and_deletes_one()
        {
            using var scope = server.Services.CreateScope();
            var services = await SignInAsync(scope);
            // Two tasks the back end queued for the user.
            var first = (TaskUserInfoDto)server.Store.Store(new TaskUserInfoDto { Ticket = "T-1", Description = "Compute days" });
            server.Store.Store(new TaskUserInfoDto { Ticket = "T-2", Description = "Monthly timesheet" });
            var screen = services.GetRequiredService<TasksQueueComponentViewModel>();
            await screen.InitAsync();

            await screen.LoadTasksAsync();
            var listed = screen.DataItems.Select(o => o.Description).ToArray();
            await services.GetRequiredService<ITaskRpc>().DeleteAsync(first.Id);
            await screen.LoadTasksAsync();

            Assert.Equal(["Compute days", "Monthly timesheet"], listed.Order());
            Assert.Equal(["Monthly timesheet"], screen.DataItems.Select(o => o.Description));
        }
    }
}
