using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bunit;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.JsInterop;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Application.Tasks.TaskCreationActions;
using Zenrinia.Spa.Views.Components.Attendance.EmployeeAbsencePlan;
using Zenrinia.Spa.Views.Components.HR.PaymentBatches;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.JobTypes;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.PlannedShiftsGeneration;
using Zenrinia.Tests.Jobs;

namespace Zenrinia.Tests.Spa
{
    // Slips that only show on a rendered screen (issue 15): the real components over the app's own registered services,
    // against the stand-in server, doing what the user does.
    [Collection(StandInServerCollection.Name)]
    public class ScreenSlipsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        // The browser: the signed-in app's services, its page JavaScript doing nothing but what a test sets up.
        private static BunitContext Browser(IServiceProvider services)
        {
            var browser = new BunitContext();
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            browser.Services.AddScoped<IModuleImporterInteropService, ShimModuleImporterInteropService>();
            browser.Services.AddScoped<IJsInteropObjectsFactoryService, JsInteropObjectsFactoryService>();
            browser.Services.AddFallbackServiceProvider(services);
            return browser;
        }

        // Edit on a selected row opens that record (its id in the title), Copy a new one, on both list screens.
        [Fact]
        public async Task Payment_batches_and_job_types_Edit_opens_the_record_and_Copy_a_new_one()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var batch = await services.GetRequiredService<PaymentBatchesSharedStateService>().SaveEntityAsync(
                new PaymentBatch { IdDomain = 1, IdCompany = 1, Description = "October", PaymentDate = new DateTime(2026, 10, 1) },
                [new PaymentBatchItem { IdDomain = 1, IdEmployee = 1, Amount = 100 }]);
            var jobType = await services.GetRequiredService<JobTypesSharedStateService>().SaveEntityAsync(new JobType2 { IdCompany = 1, Name = "Repair" });
            await using var browser = Browser(services);

            string Open<TScreen, TRow>(long id, string command) where TScreen : class, IComponent
            {
                browser.JSInterop.Setup<long[]>("getSelectedIds").SetResult([id]);
                var screen = browser.Render<TScreen>();
                // The row selected once the screen has set its grid up, which enables the grid's buttons.
                var grid = screen.FindComponent<JsGridBase<TRow>>();
                Assert.True(SpinWait.SpinUntil(() => grid.Instance.JsGridCreated, 5000));
                grid.Find(".as-js-grid__grid").TriggerEvent("onas_grid_selectionchanged", EventArgs.Empty);
                screen.Find($"button[title='{command}']").Click();
                return screen.WaitForElement(".k-window-title").TextContent.Trim();
            }

            Assert.Contains($"[ID {batch.Id}]", Open<PaymentBatchesComponent, PaymentBatchDataView>(batch.Id, AppStrings.Commons_Edit));
            Assert.Equal(MainStrings.PaymentBatchEditDialog_TitleNew, Open<PaymentBatchesComponent, PaymentBatchDataView>(batch.Id, AppStrings.Commons_Duplicate));
            Assert.Contains($"[ID {jobType.Id}]", Open<JobTypesComponent, JobTypeDataView>(jobType.Id, AppStrings.Commons_Edit));
            Assert.Equal(MainStrings.JobTypeEditDialog_TitleNew, Open<JobTypesComponent, JobTypeDataView>(jobType.Id, AppStrings.Commons_Duplicate));
        }

        // The month and year chosen in the absence plan's pickers stay chosen, and the plan takes that month's days.
        [Fact]
        public async Task Absence_plan_takes_the_month_and_year_chosen_in_its_pickers()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            await using var browser = Browser(services);
            var screen = browser.Render<EmployeeAbsencePlanComponent>();

            string[] Shown() => screen.FindAll(".employees-absence-plan-component__grid-header-left button.k-input-inner").Select(o => o.FirstChild!.TextContent).ToArray();
            void Choose(string picker, string label)
            {
                screen.Find($".employees-absence-plan-component__{picker} button.k-input-inner").Click();
                screen.WaitForElements($".employees-absence-plan-component__{picker} .k-list-item").First(o => string.Equals(o.TextContent.Trim(), label, StringComparison.OrdinalIgnoreCase)).Click();
            }
            // The plan opens on the current month, shown in its pickers.
            Assert.Equal([DateTime.Today.Year.ToString(), UtilFormat.ToUpperFirst(CultureInfo.CurrentUICulture.DateTimeFormat.GetMonthName(DateTime.Today.Month))], Shown());
            Choose("year", "2028");
            Choose("month", "February");

            Assert.Equal(["2028", "February"], Shown());
            // The employee's column and the 29 days of February 2028.
            Assert.Equal(30, screen.FindAll(".employees-absence-plan-component__grid-container th").Count);
        }
    }
}
