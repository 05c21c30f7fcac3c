using System;
using System.Text.Json;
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
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Attendance.DailyTimesheet;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;
using Zenrinia.Spa.Views.Components.Attendance.AbsenceProofs;
using Zenrinia.Spa.Views.Components.Attendance.ResultTotals;
using Zenrinia.Spa.Views.Components.Companies.AbsentsPresents;
using Zenrinia.Spa.Rpc.Attendance.AbsenceProof;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Application;
using Bunit;
using Zenrinia.Spa.Services;
using Zenrinia.Grpc.Services.Attendance.CurrentResult;
using Zenrinia.Spa.Rpc.Attendance.CurrentResult;
using Zenrinia.Spa.Services.Attendance;
using TotalizerAssignMode = Gallerio.Zenrinia.Data.Attendance.TotalizerAssignMode;
using ResultTotalPeriodType = Gallerio.Zenrinia.Data.Attendance.ResultTotalPeriodType;
using Zenrinia.Spa.Rpc.Attendance.Totalizers;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.ViewModels.Attendance.EmployeesTotalizersComponent;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Data.Export.PayFileExport;
using Zenrinia.Grpc.Services.Export.PayExport;
using Zenrinia.Spa.Rpc.Export.PayFileExport;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Components.Companies.PayExportConfigurations;
using Zenrinia.Spa.Views.Components.Export.Attendance.PayExport;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Data.Timetables;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Components.Attendance.EmployeesTimePlanner;
using Zenrinia.Grpc.Services.Attendance.EmployeeRequest;
using Zenrinia.Spa.Rpc.Attendance.EmployeeRequest;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.ClockingRequest;
using FluentValidation;
using Zenrinia.Grpc.Services.Application.Task;
using Zenrinia.Grpc.Services.Reporting.AttendancesReport;
using Zenrinia.Spa.Model.Application.TaskCreationgDialogs;
using Zenrinia.Spa.Model.Reporting.Attendance;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport;
using Zenrinia.Spa.Rpc.Reporting.AttendancesReport.Data;
using Zenrinia.Grpc.Model.Application;
using Zenrinia.Spa.Rpc.Application.Tasks;
using Zenrinia.Spa.Rpc.Attendance.PlannedTime;
using Zenrinia.Spa.ViewModels.Application.TasksQueueComponent;
using Zenrinia.Spa.Views.Components.Attendance.PlannedTimes;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeAbsencePlan;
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
        // What the screen's grid shows for a row: each visible column built from the screen's descriptor, read from the
        // row as it reaches the grid's script (JSON, as Blazor's interop writes it).
        internal static string[] GridCells<TRow>(ITableDescriptor descriptor, TRow row)
        {
            // Build is called first so the descriptor's Fields are filled in before the columns
            // are made from them.
            descriptor.Build();
            // The row is serialized with the web defaults, which use camelCase names, as Blazor
            // interop sends it to the grid script.
            var json = JsonSerializer.SerializeToElement(row, new JsonSerializerOptions(JsonSerializerDefaults.Web));
            // Each visible column's field name is converted to camelCase and read from the JSON. A
            // missing property gives null. A JSON string gives its raw text, so a date reads as
            // "2026-03-02T00:00:00".
            return new GridBaseHelper().BuildColumnsFromMetadata<TRow>(descriptor.Fields).Where(o => o.Visible)
                .Select(o => json.TryGetProperty(JsonNamingPolicy.CamelCase.ConvertName(o.Field), out var value) ? value.ToString() : null).ToArray();
        }

        // The clockings the back end holds for an employee: time and direction.
        private string[] StoredClockings(long idEmployee) => server.Store.Query(ClockingDto.Descriptor, null).Cast<ClockingDto>()
            .Where(o => o.IdAssociatedEmployee == idEmployee)
            .Select(o => $"{o.FinalDateTimeClockingUtc.ToDateTime():HH:mm} {o.FinalDirection}").ToArray();

        [Fact]
        public async Task T1_monthly_timesheet_adds_a_clocking_to_a_day_and_refuses_an_empty_result()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // As the timesheet page gives it the employees the user sees.
            var employees = await services.GetRequiredService<EmployeesSharedStateService>().GetEntitiesAsync();
            var screen = services.GetRequiredService<TimesheetViewModel>();
            // Init runs before InitAsync, and the employees are set before any period is asked
            // for, matching the order the page uses.
            screen.Init();
            await screen.InitAsync();
            await screen.SetEmployeesItemsAsync(employees.ToValueLabels().ToValueLabels());

            // Employee 3, February 2026.
            await screen.SetEmployeeAndPeriodAsync(3, 2026, 2);
            var day = screen.Data.TimesheetDataRows.Select(o => o.DayData).Single(o => o.Date == new DateTime(2026, 2, 10));
            // The new clocking comes from the screen for the chosen day, with both its source and
            // final times set to 17:00 of that day.
            var clocking = screen.CreateNewManualClocking(day, 1);
            clocking.SourceDateTimeClocking = clocking.FinalDateTimeClocking = day.Date.AddHours(17);
            await screen.SaveClockingAsync(clocking, false);

            // February 2026 has 28 days, so the grid has 28 rows.
            Assert.Equal(28, screen.Data.TimesheetDataRows.Count());
            // Only the new clocking is stored for employee 3, as an exit at 17:00.
            Assert.Equal(["17:00 ClockingDirectionOut"], StoredClockings(3));
            // Listed again on reload.
            await screen.SetEmployeeAndPeriodAsync(3, 2026, 2);
            Assert.Equal([day.Date.AddHours(17)], screen.Data.TimesheetDataRows.Select(o => o.DayData)
                .Single(o => o.Date == day.Date).ValidClockings.Select(o => o.FinalDateTimeClocking));
            // A result dialog model left at its defaults must fail validation.
            Assert.False(await ListScreenJob.IsValidAsync(services, new ResultEditDialogModel()));
        }

        // The screen itself: each employee's day listed by name, a clocking added from an empty cell's menu and the
        // clocking dialog.
        [Fact]
        public async Task T2_daily_timesheet_lists_the_days_employees_and_adds_a_clocking_from_its_cell()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            await using var browser = new BunitContext();
            // The page's JavaScript (focus and the like) does nothing here.
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            browser.Services.AddFallbackServiceProvider(services);
            // CanEdit is set so that the cell menu offers Add.
            var screen = browser.Render<DailyTimesheetComponent>(o => o.Add(c => c.Settings, new TimesheetSettings { CanEdit = true }));

            // Mario Rossi's row (the second by name), his first slot.
            screen.WaitForAssertion(() => Assert.Equal(16, screen.FindAll(".timesheet__clocking").Count));
            Assert.Equal(["Bianchi Giulia", "Rossi Mario", "Russo Sara", "Verdi Luca"], screen.FindAll(".as-daily-timesheet__employee").Select(o => o.TextContent));
            screen.FindAll(".timesheet__clocking")[4].ContextMenu();
            screen.FindAll(".k-menu-link").First(o => o.TextContent == AppStrings.Commons_Add + "...").Click();
            // Typing into the time input fires change, which is how the dialog receives the value.
            screen.WaitForElement(".k-window input[type=time]").Change("07:45");
            screen.FindAll(".k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_Save).Click();

            // The clocking is stored for employee 1 as an entry at 07:45.
            screen.WaitForAssertion(() => Assert.Equal(["07:45 ClockingDirectionIn"], StoredClockings(1)));
            // Listed again in its cell once the day is reloaded.
            screen.WaitForAssertion(() => Assert.Contains("07:45", screen.FindAll(".timesheet__clocking")[4].TextContent));
        }

        // The daily timesheet's employees narrowed to one category: those of other categories are not visible.
        [Fact]
        public void T2_daily_timesheet_category_filter_hides_the_employees_of_other_categories()
        {
            var data = new DailyTimesheetData();
            // The list of employees is private, so it is filled through reflection. Renaming the
            // field breaks this test.
            var items = (System.Collections.Generic.List<Zenrinia.Commons.Collections.ValueLabelItem>)typeof(DailyTimesheetData)
                .GetField("_employeesItems", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(data)!;
            // Each item carries the employee as its extra value, so the filter can read the
            // category from it.
            items.Add(new(1L, "Rossi Mario", new Employee2 { Id = 1, IdEmployeeCategory = 1 }));
            items.Add(new(2L, "Verdi Luca", new Employee2 { Id = 2, IdEmployeeCategory = 2 }));

            // Filtering on category 2 leaves only the employee of that category.
            data.SetIdEmployeeCategoryFilter(2);

            Assert.Equal(["Verdi Luca"], data.VisibleEmployees.Select(o => o.Label));
        }

        [Fact]
        public async Task T3_anomalies_are_listed_with_the_employees_names()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // What the back end's computation found for Giulia Bianchi (2).
            server.Store.Store(new WorkingDayAnomalyDataDto { IdEmployee = 2, Date = Timestamp.FromDateTime(new DateTime(2026, 3, 2, 0, 0, 0, DateTimeKind.Utc)),
                AnomalyType = WorkingDayAnomalyType.EvenClockings, AnomalyLevel = WorkingDayAnomalyLevel.Blocking });
            var screen = services.GetRequiredService<WorkingDayAnomaliesComponentViewModel>();
            await screen.InitAsync();
            // From and To are set to the same day, so the search covers exactly one day.
            screen.SearchFormModel.FromDate = screen.SearchFormModel.ToDate = new DateTime(2026, 3, 2);

            await screen.PerformSearchAsync([2]);

            var row = Assert.Single(screen.DataItems);
            // The cells read, in order: id, name, date, anomaly type label and level label.
            Assert.Equal([row.Id.ToString(), "Bianchi Giulia", "2026-03-02T00:00:00", "Even clockings", "Blocking"],
                GridCells(new WorkingDayAnomalyDataViewDescriptor(), row));
        }
    

        [Fact]
        public async Task T4_absence_proofs_are_listed_for_the_period_and_deleted()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var absenceProofRpc = services.GetRequiredService<IAbsenceProofRpc>();
            var day = new DateTime(2026, 4, 6);
            var first = await absenceProofRpc.SaveAbsenceProofAsync(new AbsenceProof2 { IdEmployee = 1, BeginTime = day, EndTime = day.AddDays(1), IdVoice = 1 });
            await absenceProofRpc.SaveAbsenceProofAsync(new AbsenceProof2 { IdEmployee = 2, BeginTime = day, EndTime = day.AddDays(1), IdVoice = 1 });
            // This proof lies a month before the searched day, so the search must leave it out.
            await absenceProofRpc.SaveAbsenceProofAsync(new AbsenceProof2 { IdEmployee = 2, BeginTime = day.AddMonths(-1), EndTime = day.AddMonths(-1).AddDays(1), IdVoice = 1 });
            var screen = services.GetRequiredService<AbsenceProofsComponentViewModel>();
            await screen.InitAsync();
            screen.SearchFormModel.FromDate = screen.SearchFormModel.ToDate = day;

            await screen.PerformSearchAsync([1, 2]);
            // Column 1 of each row is the employee's name, taken before the delete.
            var listed = screen.DataItems.Select(o => GridCells(new AbsenceProofDataViewDescriptor(), o)[1]).ToArray();
            await absenceProofRpc.DeleteAbsenceProofAsync(first.Id);
            await screen.PerformSearchAsync([1, 2]);

            Assert.Equal(["Rossi Mario", "Bianchi Giulia"], listed);
            // After the delete, only employee 2's proof on that day remains.
            Assert.Equal([2], screen.DataItems.Select(o => o.IdEmployee));
        }

        [Fact]
        public async Task T12_absent_present_employees_are_asked_by_state_and_category()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // What the back end finds from the clockings: Giulia Bianchi (2, Office) present.
            server.Store.Store(new AbsentPresentDto { IdEmployee = 2, IsPresent = true });
            var screen = services.GetRequiredService<AbsentsPresentsComponentViewModel>();
            screen.Init();
            await screen.InitAsync();
            screen.SearchFormModel.SearchTypeSelected = AbsentPresentSearchType.Presents;

            await screen.PerformSearchAsync([2]);

            var row = Assert.Single(screen.DataItems);
            Assert.Equal(("Giulia Bianchi", true), (row.EmployeeName, row.IsPresent));
            // The category label is looked up from the row's category id and trimmed before the
            // comparison.
            Assert.Equal("Office", AbsentPresentDataView.EmployeeCategoriesLabels[row.IdEmployeeCategory].Trim());
        }

        [Fact]
        public async Task T13_voice_totals_are_asked_for_the_period_and_employees()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var sent = new SentRequests();
            // ActivatorUtilities takes the recording Rpc in place of the registered one and fills
            // the remaining constructor arguments from the provider. The screen is built the same
            // way over this service.
            var totals = ActivatorUtilities.CreateInstance<ResultTotalsService>(services,
                (ICurrentResultRpc)new CurrentResultRpc(sent.Client<CurrentResultGrpcService.CurrentResultGrpcServiceClient>(services)));
            var screen = ActivatorUtilities.CreateInstance<ResultTotalsComponentViewModel>(services, (IResultTotalsService)totals);
            await screen.InitAsync();
            screen.SearchFormModel.FromDate = new DateTime(2026, 1, 1);
            screen.SearchFormModel.ToDate = new DateTime(2026, 1, 31);
            screen.SearchFormModel.PeriodType = ResultTotalPeriodType.Day;

            // Employees 1 and 2 are searched, with an empty second list.
            await screen.PerformSearchAsync([1, 2], []);

            // Exactly one request must have been sent. Its employees, period and period type are
            // checked as one tuple.
            var request = Assert.IsType<GetResultsTotalsRequest>(Assert.Single(sent.Requests));
            Assert.Equal(("1,2", new DateTime(2026, 1, 1), new DateTime(2026, 1, 31), (int)ResultTotalPeriodType.Day), (string.Join(",", request.IdEmployees),
                request.FromDate.ToDateTime(), request.UntilDate.ToDateTime(), request.PeriodType));
            // No totals come back, so the screen lists nothing.
            Assert.Empty(screen.DataItems);
        }

        [Fact]
        public async Task T5_availabilities_are_listed_edited_and_deleted_and_reversed_dates_refused()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var plannedTimeRpc = services.GetRequiredService<IPlannedTimeRpc>();
            var day = new DateTime(2026, 5, 4);
            var first = await plannedTimeRpc.SavePlannedTimeAsync(new PlannedTime2 { IdEmployee = 1, BeginTime = day.AddHours(9), EndTime = day.AddHours(13), Notes = "First" });
            await plannedTimeRpc.SavePlannedTimeAsync(new PlannedTime2 { IdEmployee = 2, BeginTime = day.AddHours(14), EndTime = day.AddHours(18), Notes = "Second" });
            var screen = services.GetRequiredService<PlannedTimesComponentViewModel>();
            await screen.InitAsync();
            screen.SearchFormModel.FromDate = screen.SearchFormModel.ToDate = day;

            await screen.PerformSearchAsync([1, 2]);
            // Column 2 of each row is the employee's name, paired with the row's notes.
            var listed = screen.DataItems.Select(o => (GridCells(new PlannedTimeDataViewDescriptor(), o)[2], o.Notes)).ToArray();
            first.Notes = "First edited";
            await plannedTimeRpc.SavePlannedTimeAsync(first);
            // Employee 2's entry is deleted by the id the screen listed, and employee 1's entry is
            // edited, before the second search.
            await plannedTimeRpc.DeletePlannedTimesAsync([screen.DataItems.Single(o => o.IdEmployee == 2).Id]);
            await screen.PerformSearchAsync([1, 2]);

            Assert.Equal([("Rossi Mario", "First"), ("Bianchi Giulia", "Second")], listed);
            Assert.Equal(["First edited"], screen.DataItems.Select(o => o.Notes));
            // An end date one day before the start date fails validation.
            Assert.False(await ListScreenJob.IsValidAsync(services, new PlannedTimesCreationModel { DateStart = day, DateEnd = day.AddDays(-1) }));
        }

        [Fact]
        public async Task T11_processing_queue_lists_the_queued_tasks_and_deletes_one()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var screen = services.GetRequiredService<TasksQueueComponentViewModel>();
            await screen.InitAsync();
            await screen.LoadTasksAsync();
            // The descriptions already in the queue are read first, so the checks below do not
            // depend on what was queued before this test.
            var queued = screen.DataItems.Select(o => o.Description).ToArray();
            // Two tasks the back end queued for the user.
            var first = (TaskUserInfoDto)server.Store.Store(new TaskUserInfoDto { Ticket = "T-1", Description = "Compute days",
                Type = TaskType.Computation, TaskState = TaskState.Completed });
            server.Store.Store(new TaskUserInfoDto { Ticket = "T-2", Description = "Monthly timesheet" });

            await screen.LoadTasksAsync();
            var listed = screen.DataItems.Select(o => o.Description).ToArray();
            // The cells are read before the delete, for the row whose id matches the first task.
            var cells = GridCells(TableDescriptorsStaticCatalogue.GetTableDescriptor<TaskDataView>(), screen.DataItems.Single(o => o.Id == first.Id));
            await services.GetRequiredService<ITaskRpc>().DeleteAsync(first.Id);
            await screen.LoadTasksAsync();

            // Both sides are sorted, so the order in which the queue lists tasks does not matter.
            Assert.Equal(queued.Append("Compute days").Append("Monthly timesheet").Order(), listed.Order());
            Assert.Equal(queued.Append("Monthly timesheet").Order(), screen.DataItems.Select(o => o.Description).Order());
            // The first three columns are state, description and type.
            Assert.Equal(["Completed", "Compute days", "Computation"], cells.Take(3));
        }
    

        [Fact]
        public async Task T14_absence_plan_shows_the_chosen_month()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var screen = services.GetRequiredService<EmployeesAbsencePlanComponentViewModel>();
            screen.Init();
            await screen.InitAsync();

            // Month 2 of 2028, a leap year, has 29 days, and its day 1 is a Tuesday.
            screen.SetCurrentYear(2028);
            screen.SetCurrentMonth(2);
            await screen.PerformSearchAsync([1, 2]);

            Assert.Equal((2028, 2, 29), (screen.Data.SelectedYear, screen.Data.SelectedMonth, screen.Data.MonthDays));
            // Each day header is the day number followed by the short weekday name.
            Assert.Equal("1 Tue", screen.Data.DayColumnHeaders[0]);
        }

        // A recurrent holiday kept on 29 February, as the holiday dialog stores it, in a month of a year that has none.
        [Fact]
        public async Task T14_absence_plan_marks_the_holidays_of_february_of_a_common_year()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var holidays = services.GetRequiredService<HolidaysSharedStateService>();
            var leapDay = new Holiday2 { IdCompaniesGroup = 1, Description = "Leap day", HolidayDate = new DateTime(2028, 2, 29), IsRecurrent = true };
            // Called before the save, as the holiday dialog does, to set the date for the
            // recurrence option.
            leapDay.UpdateDatePerRecurrenceOption();
            leapDay = await holidays.SaveEntityAsync(leapDay);
            var screen = services.GetRequiredService<EmployeesAbsencePlanComponentViewModel>();
            screen.Init();
            await screen.InitAsync();

            screen.SetCurrentYear(2027);
            screen.SetCurrentMonth(2);
            await screen.PerformSearchAsync([1, 2]);

            // As the screen's day columns ask it: the Sundays.
            Assert.Equal([7, 14, 21, 28], Enumerable.Range(1, screen.Data.MonthDays).Where(screen.IsHoliday));
            // The holiday is deleted so the holidays seen by later tests stay as they were.
            await holidays.DeleteEntityAsync(leapDay.Id);
        }
    

        // The report Rpc of the print dialogs, with the requests it sends recorded.
        private static (AttendancesReportRpc Rpc, SentRequests Sent) Reports(IServiceProvider services)
        {
            // The Rpc is built over a client that records each request before it is sent.
            var sent = new SentRequests();
            return (new AttendancesReportRpc(sent.Client<AttendancesReportGrpcService.AttendancesReportGrpcServiceClient>(services)), sent);
        }

        [Fact]
        public async Task T9_attendances_report_is_printed_and_queued_for_the_chosen_month()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var (reports, sent) = Reports(services);
            // As the dialog opens: the company's report options.
            var options = await reports.GetAttendancesReportOptionsAsync(1);

            // The report is printed twice, once directly and once as a queued printing task.
            foreach (var queued in new[] { false, true })
                Assert.NotNull(await reports.PrintAttendancesReportAsync(new PrintAttendancesReportArgs
                    { IdCompany = 1, LimitToIdEmployees = [1, 3], Month = 3, Year = 2026, Options = options, CreateAsPrintingTask = queued }));

            // The requests appear in the order they were sent, so the two prints differ only in
            // CreateAsPrintingTask.
            Assert.Equal([(false, 3, 2026, "1,3"), (true, 3, 2026, "1,3")], sent.Requests.OfType<PrintAttendancesReportRequest>()
                .Select(o => (o.CreateAsPrintingTask, o.Month, o.Year, string.Join(",", o.LimitToIdEmployees))));
        }

        // As AttendancesReportDialog validates: where the company's users see only the last 12 months, an earlier
        // month is refused.
        [Fact]
        public async Task T9_attendances_report_refuses_a_month_before_the_users_visibility_period()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            (await services.GetRequiredService<CompaniesSharedStateService>().GetEntityAsync(1, false)).DataVisibilityPeriodMonthsForUsers = 12;
            var validator = services.GetRequiredService<IValidator<AttendancesReportDialogModel>>();

            // January of the year two years back lies at least 24 months before today, beyond the
            // 12-month limit.
            var result = await validator.ValidateAsync(new AttendancesReportDialogModel { Year = DateTime.Today.Year - 2, MonthSelected = 1 });

            Assert.False(result.IsValid);
        }

        [Fact]
        public async Task T10_processing_requests_queue_a_compute_and_a_recompute_and_refuse_a_reversed_period()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var sent = new SentRequests();
            var tasks = new TaskRpc(sent.Client<TaskGrpcService.TaskGrpcServiceClient>(services));
            var reversed = new ProcessingComputeDialogModel { FromDate = new DateTime(2026, 3, 10), ToDate = new DateTime(2026, 3, 1) };
            var validator = services.GetRequiredService<IValidator<ProcessingComputeDialogModel>>();

            // Employees 2 and 4 are computed over 1 to 10 March, with forced recalculation.
            await tasks.CreateTaskComputeDaysAsync(1, [2, 4], new DateTime(2026, 3, 1), new DateTime(2026, 3, 10), true);
            await tasks.CreateTaskRecalculationEmployeesAsync(1, [2]);
            // As the processing queue (T11) opens: both tasks queued for the user.
            var queue = services.GetRequiredService<TasksQueueComponentViewModel>();
            await queue.InitAsync();

            // Superset allows other tasks to be in the queue as well.
            Assert.Superset(new HashSet<string> { "Compute days", "Recalculation employees" }, queue.DataItems.Select(o => o.Description).ToHashSet());
            // Requests are indexed in the order of the two calls above.
            var compute = Assert.IsType<CreateTaskComputeDaysRequest>(sent.Requests[0]);
            Assert.Equal(("2,4", new DateTime(2026, 3, 1), new DateTime(2026, 3, 10), true), (string.Join(",", compute.IdEmployees),
                compute.FromDate.ToDateTime(), compute.ToDate.ToDateTime(), compute.ForceRecalculate));
            Assert.Equal([2], Assert.IsType<CreateTaskRecalculationEmployeesRequest>(sent.Requests[1]).IdEmployees);
            // A reversed period gives exactly one error: the invalid date sequence message.
            Assert.Equal([AppStrings.Validation_InvalidDatesSequence], (await validator.ValidateAsync(reversed)).Errors.Select(o => o.ErrorMessage));
        }

        [Fact]
        public async Task T16_timesheet_prints_send_the_monthly_weekly_and_daily_choices()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var (reports, sent) = Reports(services);

            await reports.PrintMonthlyTimesheetReportAsync(new PrintMonthlyTimesheetReportArgs
                { IdCompany = 1, IdEmployees = [2], FromMonth = 1, FromYear = 2026, ToMonth = 2, ToYear = 2026, PrintRemarks = true });
            await reports.PrintWeeklyTimesheetReportAsync(new PrintWeeklyTimesheetReportArgs
                { IdCompany = 1, IdEmployees = [2], InWeekDate = new DateTime(2026, 2, 11), HideWeeklyTotals = true });
            await reports.PrintDailyTimesheetReportAsync(new PrintDailyTimesheetReportArgs
                { IdCompany = 1, IdEmployees = [2, 3], Date = new DateTime(2026, 2, 12), CreateAsPrintingTask = true });

            // Each print sends exactly one request, in the order of the calls.
            var monthly = Assert.IsType<PrintMonthlyTimesheetReportRequest>(sent.Requests[0]);
            var weekly = Assert.IsType<PrintWeeklyTimesheetReportRequest>(sent.Requests[1]);
            var daily = Assert.IsType<PrintDailyTimesheetReportRequest>(sent.Requests[2]);
            Assert.Equal((1, 2, true), (monthly.FromMonth, monthly.ToMonth, monthly.PrintRemarks));
            Assert.Equal((new DateTime(2026, 2, 11), true), (weekly.InWeekDate.ToDateTime(), weekly.HideWeeklyTotals));
            Assert.Equal((new DateTime(2026, 2, 12), "2,3", true), (daily.Date.ToDateTime(), string.Join(",", daily.IdEmployees), daily.CreateAsPrintingTask));
        }

        [Fact]
        public async Task T17_yearly_totals_by_type_are_asked_for_the_year_and_employees()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var (reports, sent) = Reports(services);
            // The year and the queueing flag come from the dialog model, as the dialog hands them
            // to the report.
            var model = new YearlyTotalsByTypeReportDialogModel { Year = 2025, CreateAsPrintingTask = true };

            var result = await reports.PrintYearlyTotalsByTypeReportAsync(new PrintYearlyTotalsByTypeReportArgs
                { IdCompany = 1, IdEmployees = [1, 2], Year = model.Year, CreateAsPrintingTask = model.CreateAsPrintingTask });

            Assert.NotNull(result);
            var request = Assert.IsType<PrintYearlyTotalsByTypeReportRequest>(Assert.Single(sent.Requests));
            Assert.Equal((2025, "1,2", true), (request.Year, string.Join(",", request.IdEmployees), request.CreateAsPrintingTask));
        }
    

        [Fact]
        public async Task T6_employee_requests_of_each_type_are_listed_approved_and_rejected_and_an_empty_one_refused()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var company = await server.SelectCompanyAsync(services);
            var day = new DateTime(2026, 6, 8);
            EmployeeRequestType2[] types = [EmployeeRequestType2.AbsenceProof, EmployeeRequestType2.Clocking, EmployeeRequestType2.Overtime,
                EmployeeRequestType2.FreeRequest, EmployeeRequestType2.Availability];
            // As each request dialog saves its request for Giulia Bianchi (2), and one more, still pending, a month before.
            foreach (var (type, date) in types.Select(o => (o, day)).Append((types[0], day.AddMonths(-1))))
                await services.GetRequiredService<IEmployeeRequestRpc>().SaveEmployeeRequestAsync(1,
                    new EmployeeRequest2 { IdEmployee = 2, RequestType = type, DateTime1 = date.AddHours(8), DateTime2 = date.AddHours(12), Notes = type.ToString() }, null);
            var sent = new SentRequests();
            var screen = ActivatorUtilities.CreateInstance<EmployeeRequestsComponentViewModel>(services,
                (IEmployeeRequestRpc)new EmployeeRequestRpc(sent.Client<EmployeeRequestGrpcService.EmployeeRequestGrpcServiceClient>(services)));
            screen.Init();
            await screen.InitAsync();
            screen.Data.FormModel.FromDate = screen.Data.FormModel.ToDate = day;
            // With -1 as the type, the search lists every type, which the check on types below
            // confirms.
            screen.Data.FormModel.RequestType = -1;

            await screen.PerformSearchAsync([2]);
            // The ids are taken after the search, in the order the screen lists them.
            var ids = screen.Data.DataItems.Select(o => o.Id).ToArray();
            await screen.ApproveRequestsAsync([ids[0]]);
            await screen.RejectRequestsAsync([ids[1]]);

            // Only the five requests of the searched day are listed, in the order of types, and
            // the earlier one is left out.
            Assert.Equal(types, screen.Data.DataItems.Select(o => o.RequestType));
            Assert.Contains("Bianchi Giulia", GridCells(TableDescriptorsStaticCatalogue.GetTableDescriptor<EmployeeRequestDataView>(), screen.Data.DataItems[0]));
            // Approving and rejecting each send one request carrying a single id, with Approved
            // set to true or false.
            Assert.Equal([(true, ids[0]), (false, ids[1])], sent.Requests.OfType<ApproveRejectByOfficeRequest>().Select(o => (o.Approved, o.IdRequests.Single())));
            // A clocking request without a date fails validation.
            Assert.False(await ListScreenJob.IsValidAsync(services, new ClockingRequestModel(company) { DateClocking = null }));
        }
    

        [Fact]
        public async Task T7_planned_times_keep_the_timetables_planned_for_two_employees()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The timetable is marked as available for manual planning, so the planner offers it.
            var timetable = await services.GetRequiredService<TimetablesSharedStateService>().SaveEntityAsync(
                new Timetable2 { IdCompaniesGroup = 1, Code = "MOR", Name = "Morning", AvailableForManualPlanning = true }, new TimetableData());
            var screen = services.GetRequiredService<EmployeesTimePlannerViewModel>();
            await screen.InitAsync();

            // The user picks the timetable on the 10th for Mario Rossi (1) and on the 11th for Luca Verdi (3), then saves.
            screen.CascadeData.PeriodData.GetEmployeeData(1)[9].IdTimetable = timetable.Id;
            screen.CascadeData.PeriodData.GetEmployeeData(3)[10].IdTimetable = timetable.Id;
            await screen.SaveAllDataAsync();
            // A second view model loads what was saved, rather than reading the first one's
            // in-memory data.
            var reopened = services.GetRequiredService<EmployeesTimePlannerViewModel>();
            await reopened.InitAsync();

            Assert.Contains(screen.CascadeData.Timetables, o => o.Value == timetable.Id);
            Assert.Equal([10], Planned(reopened, 1, timetable.Id));
            Assert.Equal([11], Planned(reopened, 3, timetable.Id));
            // Employee 2 was given nothing, so no day of theirs carries the timetable.
            Assert.Empty(Planned(reopened, 2, timetable.Id));
        }

        /// <summary>
        /// Each day's index is turned into its day number, so index 0 becomes day 1.
        /// </summary>
        private static int[] Planned(EmployeesTimePlannerViewModel screen, long idEmployee, long idTimetable) =>
            screen.CascadeData.PeriodData.GetEmployeeData(idEmployee).Select((o, i) => (o, Day: i + 1))
                .Where(o => o.o.IdTimetable == idTimetable).Select(o => o.Day).ToArray();
    

        [Fact]
        public async Task T8_pay_export_keeps_its_configurations_and_asks_the_export_and_refuses_no_format()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var configurations = services.GetRequiredService<PayExportConfigurationsSharedStateService>();
            var first = await configurations.SaveEntityAsync(new PayExportConfiguration { IdCompany = 1, Name = "Monthly", ExportPayCodes1 = true });
            var second = await configurations.SaveEntityAsync(new PayExportConfiguration { IdCompany = 1, Name = "Weekly", ExportPayCodes2 = true });
            // The names are read before the edit and the delete, so the list shows both as they
            // were saved.
            var listed = (await configurations.GetEntitiesAsync()).Select(o => o.Name).ToArray();
            first.Name = "Monthly edited";
            await configurations.SaveEntityAsync(first);
            await configurations.DeleteEntityAsync(second.Id);
            // The state is reset, so the final read comes from what was stored.
            await configurations.ResetStateAsync();
            var sent = new SentRequests();
            var payExport = new PayFileExportRpc(sent.Client<PayExportGrpcService.PayExportGrpcServiceClient>(services));
            // As the screen sends the dialog's choices for the listed employees.
            var model = new PayExportDialogModel { PayFileFormatSelected = Gallerio.Zenrinia.DomainModel.Application.PayFileFormat.Custom, IdCustomPayFormat = 5, IdPayExportConfiguration = first.Id };

            // CreateAsProcessTask puts the export in the processing queue, which is checked below.
            await payExport.CreatePayExportFileAsync(new PayExportArgs { IdCompany = 1, IdEmployees = [1, 2], FromDate = model.FromDate, ToDate = model.ToDate,
                PayFileExportFormat = model.PayFileFormatSelected, IdCustomConfigurationPayFileExportFormat = model.IdCustomPayFormat,
                IdPayExportConfiguration = model.IdPayExportConfiguration, FileName = model.Filename, CreateAsProcessTask = true });
            // As the processing queue (T11) opens: the export queued for the user.
            var queue = services.GetRequiredService<TasksQueueComponentViewModel>();
            await queue.InitAsync();

            Assert.Contains("Create pay export file", queue.DataItems.Select(o => o.Description));
            Assert.Equal(["Monthly", "Weekly"], listed);
            Assert.Equal(["Monthly edited"], (await configurations.GetEntitiesAsync()).Select(o => o.Name));
            // Exactly one request was sent, and its arguments carry the employees, the
            // configuration and the custom format ids.
            var args = Assert.IsType<CreatePayExportFileRequest>(Assert.Single(sent.Requests)).Args;
            Assert.Equal(("1,2", first.Id, 5L), (string.Join(",", args.IdEmployees), args.IdPayExportConfiguration, args.IdCustomConfigurationPayFileExportFormat));
            // Both dialog models left at their defaults fail validation.
            Assert.False(await ListScreenJob.IsValidAsync(services, new PayExportDialogModel()));
            Assert.False(await ListScreenJob.IsValidAsync(services, new PayExportConfigurationEditDialogModel()));
        }

        // Once the pay export dialog is closed, its screen no longer follows the saved configurations.
        [Fact]
        public async Task T8_pay_export_closed_no_longer_follows_the_configurations()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var configurations = services.GetRequiredService<PayExportConfigurationsSharedStateService>();
            var monthly = await configurations.SaveEntityAsync(new PayExportConfiguration { IdCompany = 1, Name = "Monthly", ExportPayCodes1 = true });
            await using var browser = new BunitContext();
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            browser.Services.AddScoped<Zenrinia.Spa.Services.JsInterop.IModuleImporterInteropService, Zenrinia.Spa.Services.JsInterop.ShimModuleImporterInteropService>();
            browser.Services.AddScoped<Zenrinia.Spa.Services.JsInterop.IJsInteropObjectsFactoryService, Zenrinia.Spa.Services.JsInterop.JsInteropObjectsFactoryService>();
            browser.Services.AddFallbackServiceProvider(services);
            var screen = browser.Render<PayExportComponent>();
            // Model is private on the component, so it is read through reflection. Renaming the
            // property breaks this test.
            PayExportDialogModel Model() => (PayExportDialogModel)typeof(PayExportComponent)
                .GetProperty("Model", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(screen.Instance);
            // The test waits until the open screen has listed the stored configuration.
            screen.WaitForAssertion(() => Assert.Contains(Model().PayExportConfigurations, o => o.Label == "Monthly"));
            var model = Model();

            // Disposing the components stands for closing the dialog. The model reference kept
            // above is then checked after a new save.
            await browser.DisposeComponentsAsync();
            var weekly = await configurations.SaveEntityAsync(new PayExportConfiguration { IdCompany = 1, Name = "Weekly", ExportPayCodes2 = true });
            // The labels are read after the new save. "Weekly" missing shows the closed screen no
            // longer follows saves.
            var listed = model.PayExportConfigurations.Select(o => o.Label).ToArray();
            // Removed again, as T8 lists the stored ones.
            await configurations.DeleteEntityAsync(monthly.Id);
            await configurations.DeleteEntityAsync(weekly.Id);

            Assert.DoesNotContain("Weekly", listed);
        }
    

        [Fact]
        public async Task T15_totalizer_results_list_the_assigned_totalizers_edited_and_deleted()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The totalizer definition is saved with an empty extra list and is picked later in
            // the dialog by its description.
            var holidays = await services.GetRequiredService<TotalizerDefinitionsSharedStateService>().SaveEntityAsync(
                new TotalizerDefinition2 { IdCompaniesGroup = 1, Code = "HOL", Description = "Holidays" }, []);
            await using var browser = new BunitContext();
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            browser.Services.AddFallbackServiceProvider(services);
            var dialog = browser.Render<AssignedTotalizerEditDialog>();
            // The dialog's hours box typed, then OK.
            void TypeHoursAndSave(string hours)
            {
                dialog.WaitForElement(".as-assigned-totalizer-edit-dialog__initial-value .as-hours-minutes-input__hours-input").Change(hours);
                dialog.FindAll(".k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_OK).Click();
                dialog.WaitForAssertion(() => Assert.Empty(dialog.FindAll(".k-window")));
            }
            // Assigned to Mario Rossi (1) and Luca Verdi (3): 16:00.
            await dialog.InvokeAsync(() => dialog.Instance.Show([1, 3]));
            // Clicking the dropdown opens its list. The test waits for the items before picking
            // "Holidays".
            dialog.WaitForElement("#assigned-totalizer-definition").Click();
            dialog.WaitForAssertion(() => Assert.Contains(dialog.FindAll(".k-list-item"), o => o.TextContent.Contains("Holidays")));
            dialog.FindAll(".k-list-item").Single(o => o.TextContent.Contains("Holidays")).Click();
            TypeHoursAndSave("16");
            var screen = services.GetRequiredService<EmployeesTotalizersComponentViewModel>();
            screen.Init();
            await screen.InitAsync();
            var listed = screen.Data.DataItems.Select(o => (o.EmployeeLabel, o.TotalizerDefinitionLabel, o.InitialValue)).ToArray();

            // Passing employee 1's row id opens the dialog on that assignment, for an edit rather
            // than a new one.
            await dialog.InvokeAsync(() => dialog.Instance.Show([1], screen.Data.DataItems.Single(o => o.IdEmployee == 1).Id));
            TypeHoursAndSave("25");
            // Employee 3's row is deleted through the screen, and the values are then reloaded.
            await screen.DeleteTotalizersAsync([screen.Data.DataItems.Single(o => o.IdEmployee == 3).Id]);
            await screen.LoadTotalizerValuesAsync(false);

            // The listed rows are sorted before the comparison, and 16 typed hours are read back
            // as the initial value 16.
            Assert.Equal([("Rossi Mario", "Holidays", 16m), ("Verdi Luca", "Holidays", 16m)], listed.Order());
            Assert.Equal([("Rossi Mario", 25m)], screen.Data.DataItems.Select(o => (o.EmployeeLabel, o.InitialValue)));
        }
    }
}
