using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Bunit;
using FluentValidation;
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.DomainModel.Planning;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Model.HR;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.EmployeeRequest;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.JsInterop;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsencesExport;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.OvertimeRequest;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.HR.PaymentBatches;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.JobTypes;
using Zenrinia.Spa.Views.Components.Planning.Controls;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.PlannedShiftsGeneration;
using Zenrinia.Tests.Jobs;

namespace Zenrinia.Tests.Spa
{
    // Slips that only show on a rendered screen: the real components over the app's own registered services,
    // against the stand-in server, doing what the user does.
    [Collection(StandInServerCollection.Name)]
    public class ScreenSlipsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        // The browser: the signed-in app's services, its page JavaScript doing nothing but what a test sets up.
        private BunitContext Browser(IServiceProvider services)
        {
            var browser = new BunitContext();
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            browser.Services.AddScoped<IModuleImporterInteropService, ShimModuleImporterInteropService>();
            browser.Services.AddScoped<IJsInteropObjectsFactoryService, JsInteropObjectsFactoryService>();
            browser.Services.AddFallbackServiceProvider(services);
            // The forms' validator finds the app's validators through the container it is given, which the fallback is not.
            foreach (var validator in server.ServiceCollection.Where(o => o.ServiceType.IsGenericType && o.ServiceType.GetGenericTypeDefinition() == typeof(IValidator<>)))
            {
                browser.Services.AddTransient(validator.ServiceType, _ => services.GetRequiredService(validator.ServiceType));
            }
            return browser;
        }

        // Edit on a selected row opens that record (its id in the title), Copy a new one (of a batch with two payments), on
        // both list screens; each closes unchanged. In the batch's copy (every payment's id 0) the second payment's amount
        // changed and the first deleted, saved, keep that payment alone with its new amount.
        [Fact]
        public async Task Payment_batches_and_job_types_Edit_opens_the_record_and_Copy_a_new_one()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var batch = await services.GetRequiredService<PaymentBatchesSharedStateService>().SaveEntityAsync(
                new PaymentBatch { IdDomain = 1, IdCompany = 1, Description = "October", PaymentDate = new DateTime(2026, 10, 1) },
                [new PaymentBatchItem { IdDomain = 1, IdEmployee = 1, Amount = 100 }, new PaymentBatchItem { IdDomain = 1, IdEmployee = 2, Amount = 80 }]);
            var jobType = await services.GetRequiredService<JobTypesSharedStateService>().SaveEntityAsync(new JobType2 { IdCompany = 1, Name = "Repair" });
            await using var browser = Browser(services);

            string Open<TScreen, TRow>(long id, string command, Action<IRenderedComponent<TScreen>> change = null) where TScreen : class, IComponent
            {
                browser.JSInterop.Setup<long[]>("getSelectedIds").SetResult([id]);
                var screen = browser.Render<TScreen>();
                // The row selected once the screen has set its grid up, which enables the grid's buttons.
                var grid = screen.FindComponent<JsGridBase<TRow>>();
                Assert.True(SpinWait.SpinUntil(() => grid.Instance.JsGridCreated, 5000));
                grid.Find(".as-js-grid__grid").TriggerEvent("onas_grid_selectionchanged", EventArgs.Empty);
                screen.Find($"button[title='{command}']").Click();
                var title = screen.WaitForElement(".k-window-title").TextContent.Trim();
                change?.Invoke(screen);
                // Closed unchanged (or saved), it goes without asking.
                screen.FindAll(".k-window button").Last(o => o.TextContent.Trim() is var text && (text == AppStrings.Commons_Close || text == AppStrings.Commons_Cancel)).Click();
                screen.WaitForAssertion(() => Assert.Empty(screen.FindAll(".k-window")));
                return title;
            }

            Assert.Contains($"[ID {batch.Id}]", Open<PaymentBatchesComponent, PaymentBatchDataView>(batch.Id, AppStrings.Commons_Edit));
            Assert.Equal(MainStrings.PaymentBatchEditDialog_TitleNew, Open<PaymentBatchesComponent, PaymentBatchDataView>(batch.Id, AppStrings.Commons_Duplicate, screen =>
            {
                screen.FindAll(".k-tabstrip-items .k-item")[1].Click();
                screen.WaitForAssertion(() => Assert.Equal(2, screen.FindAll(".k-window tr.k-master-row").Count));
                screen.FindAll(".k-window tr.k-master-row")[1].Children[2].Click();
                screen.WaitForElement(".k-window .k-grid-edit-cell").Change("90");
                screen.FindAll(".k-window .k-grid-delete")[0].Click();
                screen.FindAll(".k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_Save).Click();
                screen.WaitForAssertion(() => Assert.Equal([(2L, 90m)], server.Store.Query(PaymentBatchItemDto.Descriptor, null).Cast<PaymentBatchItemDto>()
                    .Where(o => o.IdPaymentBatch > batch.Id).Select(o => (o.IdEmployee, (decimal)o.Amount))));
            }));
            Assert.Contains($"[ID {jobType.Id}]", Open<JobTypesComponent, JobTypeDataView>(jobType.Id, AppStrings.Commons_Edit));
            Assert.Equal(MainStrings.JobTypeEditDialog_TitleNew, Open<JobTypesComponent, JobTypeDataView>(jobType.Id, AppStrings.Commons_Duplicate));
        }

        // The planning unit picker (planning board, per-band shift planning) shows the unit's name, indented by its level, not
        // the markup that indents it.
        [Fact]
        public async Task Planning_unit_picker_shows_the_unit_name_not_markup()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            await services.GetRequiredService<PlanningUnitsSharedStateService>().SaveEntityAsync(new PlanningUnit2 { IdDomain = 1, IdCompany = 1, Code = "RC", Name = "Reception" });
            await using var browser = Browser(services);
            var picker = browser.Render<PlanningUnitsDropDownList>();

            Assert.Equal("Reception", picker.WaitForElement("button.k-input-inner span[style]").TextContent);
        }

        // The end month and year chosen in the absence plan's export dialog stay chosen and reach the export. (The plan's
        // own pickers sit beside its employees tree, whose expand timer renders from a timer thread, which a test host
        // does not survive.)
        [Fact]
        public async Task Absence_plan_export_takes_the_end_month_and_year_chosen_in_its_pickers()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            await using var browser = Browser(services);
            var dialog = browser.Render<AbsencesExportDialog>();
            AbsencesExportDialogModel exported = null;
            await dialog.InvokeAsync(() => dialog.Instance.Show((ok, model) => { exported = model; return Task.CompletedTask; }));

            void Choose(int picker, string label)
            {
                dialog.FindAll(".absences-export-dialog__to-period button.k-input-inner")[picker].Click();
                dialog.WaitForElements(".absences-export-dialog__to-period .k-list-item").First(o => string.Equals(o.TextContent.Trim(), label, StringComparison.OrdinalIgnoreCase)).Click();
            }
            var february = CultureInfo.CurrentUICulture.DateTimeFormat.GetMonthName(2);
            Choose(0, february);
            Choose(1, "2028");

            Assert.Equal([february, "2028"], dialog.FindAll(".absences-export-dialog__to-period button.k-input-inner").Select(o => o.FirstChild!.TextContent), StringComparer.OrdinalIgnoreCase);
            dialog.FindAll(".k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_OK).Click();
            Assert.Equal((2028, 2), (exported.YearTo, exported.MonthTo));
        }

        // A pending overtime request reopened from the employee requests screen and confirmed unchanged is saved with the
        // start it had.
        [Fact]
        public async Task Overtime_request_confirmed_unchanged_keeps_its_start()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var requests = services.GetRequiredService<IEmployeeRequestRpc>();
            var start = new DateTime(2027, 7, 6, 18, 0, 0);
            await requests.SaveEmployeeRequestAsync(1, new EmployeeRequest2 { IdEmployee = 3, RequestType = EmployeeRequestType2.Overtime,
                DateTime1 = start, DateTime2 = start.AddHours(2), Minutes = 120, Notes = "Stocktaking",
                State = EmployeeRequestState2.WaitingApproval, ApprovalState = EmployeeRequestApprovalState2.WaitingApprovalByOffice }, null);
            var id = server.Store.Query(EmployeeRequestDto.Descriptor, null).Cast<EmployeeRequestDto>().Single(o => o.Notes == "Stocktaking").Id;
            await using var browser = Browser(services);
            var dialog = browser.Render<OvertimeRequestDialog>();
            DialogResult? closed = null;
            var request = (await requests.GetEmployeeRequestsAsync([id])).Single();
            await dialog.InvokeAsync(() => dialog.Instance.ShowAsync(1, 3, request, o => closed = o.Result, false));

            dialog.FindAll(".k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_OK).Click();

            dialog.WaitForAssertion(() => Assert.Equal(DialogResult.Ok, closed));
            Assert.Equal(start, (await requests.GetEmployeeRequestsAsync([id])).Single().DateTime1);
        }

        // An approved request that has not started yet can still be rejected: Reject on the employee requests screen asks
        // to confirm the rejection.
        [Fact]
        public async Task Employee_requests_Reject_asks_to_confirm_an_approved_request_not_started_yet()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var start = new DateTime(2099, 7, 6, 8, 0, 0);
            await services.GetRequiredService<IEmployeeRequestRpc>().SaveEmployeeRequestAsync(1, new EmployeeRequest2 { IdEmployee = 3,
                RequestType = EmployeeRequestType2.FreeRequest, DateTime1 = start, DateTime2 = start.AddHours(4), Notes = "Day off later",
                State = EmployeeRequestState2.Approved, ApprovalState = EmployeeRequestApprovalState2.ApprovedByOffice }, null);
            var id = server.Store.Query(EmployeeRequestDto.Descriptor, null).Cast<EmployeeRequestDto>().Single(o => o.Notes == "Day off later").Id;
            await using var browser = Browser(services);
            browser.JSInterop.Setup<long[]>("getSelectedIds").SetResult([id]);
            var screen = browser.Render<EmployeeRequestsComponent>();
            // The employees tree's timers render from a timer thread, which a test host does not survive: they do nothing here.
            var tree = screen.FindComponent<EmployeesTree>().Instance;
            foreach (var timer in typeof(EmployeesTree).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(o => o.FieldType == typeof(TimerHelper)))
                typeof(TimerHelper).GetField(nameof(TimerHelper.Elapsed), BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(timer.GetValue(tree), null);
            Assert.True(SpinWait.SpinUntil(() => screen.FindComponent<JsGridBase<EmployeeRequestDataView>>().Instance.JsGridCreated, 5000));

            // Once the screen has loaded (its tree listed, no more renders): all states, over the request's month, searched; its
            // row selected.
            screen.WaitForElements(".employees-tree .k-treeview-item");
            Assert.True(SpinWait.SpinUntil(() => screen.RenderCount is var count && !SpinWait.SpinUntil(() => screen.RenderCount != count, 300), 5000));
            screen.Find(".employee-requests-component__approval-state button").Click();
            screen.FindAll(".employee-requests-component__approval-state li")[0].Click();
            screen.FindAll("input.k-datepicker")[0].Change("2099-07-01");
            screen.FindAll("input.k-datepicker")[1].Change("2099-07-31");
            screen.Find(".employee-requests-component__search-button button").Click();
            screen.WaitForAssertion(() => Assert.Contains(browser.JSInterop.Invocations["setDataSource"],
                o => ((object[])o.Arguments[0]).Cast<EmployeeRequestDataView>().Any(r => r.Id == id)));
            screen.Find(".as-js-grid__grid").TriggerEvent("onas_grid_selectionchanged", EventArgs.Empty);
            screen.FindAll("button").First(o => o.TextContent.Trim() == AppStrings.Commons_Reject).Click();

            screen.WaitForAssertion(() => Assert.Contains(AppStrings.Confirm_Requests_RejectSelectedRequests, screen.Find(".k-window").TextContent));
        }

        // A refused input shows its message and leaves the dialog open: a reversed period in Processing requests ▸
        // compute, no configuration nor profile in the per-band shift generation (a planning unit with neither).
        [Fact]
        public async Task Compute_and_shift_generation_dialogs_show_why_they_refuse_OK()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            await using var browser = Browser(services);

            string[] PressOk(IRenderedComponent<IComponent> dialog)
            {
                dialog.FindAll(".k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_OK).Click();
                return dialog.WaitForElements(".k-window .validation-message").Select(o => o.TextContent).ToArray();
            }

            var compute = browser.Render<ActionProcessingComputeComponent>(o => o.Add(c => c.IdEmployees, [2]));
            compute.WaitForElements(".k-window input.k-datepicker")[0].Change("2026-03-10");
            compute.FindAll(".k-window input.k-datepicker")[1].Change("2026-03-01");
            Assert.Equal([AppStrings.Validation_InvalidDatesSequence], PressOk(compute));

            var generation = browser.Render<PlannedShiftsGenerationDialog>();
            await generation.InvokeAsync(() => generation.Instance.Show(999, null, 2026, 3, _ => { }));
            generation.WaitForElement(".k-window");
            Assert.Equal([AppStrings.Validation_GenericFieldRequired, AppStrings.Validation_GenericFieldRequired], PressOk(generation));
        }

        // The jobs screen shows each job's customer by name: the customers' labels are loaded as the screen opens.
        [Fact]
        public async Task Jobs_screen_shows_the_customer_by_name()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var customer = await services.GetRequiredService<CustomersSharedStateService>().SaveEntityAsync(new Customer2 { IdCompany = 1, Name = "Acme" });
            var job = await services.GetRequiredService<JobsSharedStateService>().SaveEntityAsync(new Job2 { IdCompany = 1, Code = "ACM", Name = "Works", IdCustomer = customer.Id });
            await using var browser = Browser(services);

            browser.Render<JobsComponent>();
            Assert.True(SpinWait.SpinUntil(() => browser.JSInterop.Invocations["setDataSource"].Any(), 5000));
            var row = ((object[])browser.JSInterop.Invocations["setDataSource"].Last().Arguments[0]).Cast<JobDataView>().Single(o => o.Id == job.Id);
            Assert.Contains("Acme", ActivitiesJobsTests.GridCells(TableDescriptorsStaticCatalogue.GetTableDescriptor<Job2>(), row));
        }
    }
}
