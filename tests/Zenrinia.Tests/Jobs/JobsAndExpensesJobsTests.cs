/*
 * Tests that drive the jobs-and-expenses view models, shared state services and job Rpc directly
 * against the shared server fixture, as their screens and dialogs would. Each test creates a
 * service scope, signs in as administrator and works through the provider that sign-in returns.
 * Most tests save entities, call ResetStateAsync so the next read reloads them, and then assert on
 * what comes back. Private members of components are reached by reflection, and one test renders a
 * screen with bUnit. The plain list screens are run through ListScreenJob, which saves, edits,
 * deletes and reopens with the entity-specific steps passed in as lambdas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Google.Protobuf.WellKnownTypes;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Bunit;
using FluentValidation;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.JsInterop;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Commons.Collections;
using Zenrinia.Grpc.Model.Jobs;
using Zenrinia.Grpc.Services.Jobs.Job;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Metadata.JobsAndExpenses;
using Zenrinia.Spa.Model.JobsAndExpenses.JobEntriesWeeklyEditor;
using Zenrinia.Spa.Rpc.Jobs.Job;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.ViewModels.JobsAndExpenses;
using Zenrinia.Spa.ViewModels.JobsAndExpenses.ExpenseTotalsComponent;
using Zenrinia.Spa.ViewModels.JobsAndExpenses.JobTotalsComponent;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.Customers;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.EmployeesJobs;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseCausals;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntries;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntryEdit;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.JobAreas;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.JobEntries;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.JobTypes;

namespace Zenrinia.Tests.Jobs
{
    // The jobs-and-expenses jobs (J1-J10 of shared/JOBS.md), behind the licence check: their screens' view models,
    // state services and Rpc driven directly, as the screens and dialogs call them, for the seeded "Demo Company".
    [Collection(StandInServerCollection.Name)]
    public class JobsAndExpensesJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        // As CompanyJobsConfigurationEditDialog: the company's single configuration, the first time too.
        [Fact]
        public async Task J1_jobs_configuration_keeps_its_values()
        {
            // The scope gives the test its own scoped services, such as the shared state, and the
            // using declaration disposes them when the method ends.
            using var scope = server.Services.CreateScope();
            // The state service is taken from the provider returned by the admin sign-in, not from
            // the bare scope.
            var state = (await server.SignInAsAdminAsync(scope)).GetRequiredService<CompanyJobsConfigurationSharedStateService>();

            // Single throws unless exactly one configuration comes back, so even the first read
            // must produce exactly one.
            var configuration = (await state.GetEntitiesAsync()).Single();
            configuration.JobsResultRoundingInterval = 15;
            await state.SaveEntityAsync(configuration);
            // Reopened in the same session, it still finds a single one.
            Assert.Single(await state.GetEntitiesAsync());
            // Dropping the cached state makes the next GetEntitiesAsync read again, so the final
            // assert checks the stored value rather than the object just edited.
            await state.ResetStateAsync();

            // The 15 set above must survive the reload.
            Assert.Equal(15, (await state.GetEntitiesAsync()).Single().JobsResultRoundingInterval);
        }

        /// <summary>
        /// The customers screen goes through the generic list-screen job. The label is the
        /// customer's name.
        /// </summary>
        [Fact]
        public async Task J2_customers_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // fill sets the name and a reference built from the text's length, so "First" gets
            // "C-5" and "First edited" gets "C-12". The dialog model wraps the entity so that the
            // dialog's validator can be run on it.
            await ListScreenJob.RunAsync<CustomersComponentViewModel, CustomersSharedStateService, CustomerDataView, Customer2>(
                await server.SignInAsAdminAsync(scope), (o, text) => (o.Name, o.ExternalReference) = (text, "C-" + text.Length), o => o.Name,
                o => new CustomerEditDialogModel(o));
        }

        // OK on a new customer: the close callback gets the stored one, with the id it was given (the customers screen takes
        // a closed one out of its grid by that id).
        [Fact]
        public async Task J2_customer_dialog_passes_the_saved_customer_to_its_callback()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            // The new item comes from the screen's view model, so it starts with the same defaults
            // the screen would give it.
            var entity = services.GetRequiredService<CustomersComponentViewModel>().GetNewItemForEdit();
            (entity.Name, entity.ExternalReference) = ("Harbour Ltd", "C-HB");
            // The dialog is shown with the entity and a close callback, and the helper returns the
            // customer that the callback received.
            var closed = await CompanyJobsTests.ConfirmNewAsync<CustomerEditDialog, CustomerEditDialogModel, Customer2>(services,
                (dialog, callback) => dialog.Show(entity, callback));

            // Matching on both id and name checks that the id passed to the callback is the one
            // the stored customer carries.
            Assert.Contains(await services.GetRequiredService<CustomersSharedStateService>().GetEntitiesAsync(), o => o.Id == closed.Id && o.Name == "Harbour Ltd");
        }

        // Closed ticked on a listed customer, then Cancel and the changes discarded: nothing is saved, so the customer stays
        // listed.
        [Fact]
        public async Task J2_customer_ticked_closed_then_discarded_stays_listed()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var customer = services.GetRequiredService<CustomersComponentViewModel>().GetNewItemForEdit();
            (customer.Name, customer.ExternalReference) = ("Dockside Srl", "C-DS");
            // The customer is saved before the screen renders, so it has an id and appears in the
            // grid.
            customer = await services.GetRequiredService<CustomersSharedStateService>().SaveEntityAsync(customer);
            // Loose mode makes JS calls that have no setup return defaults instead of failing the
            // render.
            await using var browser = new BunitContext();
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            // When the grid asks which rows are selected, it gets only this customer's id.
            browser.JSInterop.Setup<long[]>("getSelectedIds").SetResult([customer.Id]);
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            browser.Services.AddScoped<IModuleImporterInteropService, ShimModuleImporterInteropService>();
            browser.Services.AddScoped<IJsInteropObjectsFactoryService, JsInteropObjectsFactoryService>();
            // Any service not registered in the bUnit container is resolved from the signed-in
            // scope, so the component shares state with the services used above.
            browser.Services.AddFallbackServiceProvider(services);
            // The dialog's validator is registered as transient and resolved from the signed-in
            // services each time it is requested.
            browser.Services.AddTransient(_ => services.GetRequiredService<IValidator<CustomerEditDialogModel>>());
            var screen = browser.Render<CustomersComponent>();
            var grid = screen.FindComponent<JsGridBase<CustomerDataView>>();
            // The test waits up to 5000 ms for the grid to report that its JS side was created.
            // Clicking before then would act on a grid that does not exist yet.
            Assert.True(SpinWait.SpinUntil(() => grid.Instance.JsGridCreated, 5000));

            // Raising the grid's selection-changed event makes it read the selected ids, which the
            // setup above answers with the customer's id.
            grid.Find(".as-js-grid__grid").TriggerEvent("onas_grid_selectionchanged", EventArgs.Empty);
            // The Edit button is found by its localized title, so the selector follows the
            // resource string.
            screen.Find($"button[title='{AppStrings.Commons_Edit}']").Click();
            // WaitForElement waits for the dialog window to render before the Closed checkbox is
            // ticked.
            screen.WaitForElement(".k-window .as-customer-edit-dialog__closed input").Change(true);
            // The Cancel button is matched on its trimmed text among the window's buttons.
            screen.FindAll(".k-window button").First(o => o.TextContent.Trim() == AppStrings.Commons_Cancel).Click();
            // Cancel with unsaved changes raises a confirmation through the global dialogs state.
            // Invoking its confirmed callback on the renderer's dispatcher answers it as
            // discarding the changes.
            await screen.InvokeAsync(services.GetRequiredService<GlobalDialogsStateService>().State.ConfirmedCallback);

            // ViewModel is a non-public instance property, so it is read by reflection to reach
            // the grid's data.
            var listed = (CustomersComponentViewModel)typeof(CustomersComponent).GetProperty("ViewModel", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(screen.Instance);
            // The discarded Closed tick must leave the customer among the listed items.
            Assert.Contains(listed.Data.DataItems, o => o.Id == customer.Id);
        }

        [Fact]
        public async Task J3_job_types_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // Job types only need a name to be filled.
            await ListScreenJob.RunAsync<JobTypesComponentViewModel, JobTypesSharedStateService, JobTypeDataView, JobType2>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new JobTypeEditDialogModel(o));
        }

        [Fact]
        public async Task J4_job_areas_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // Job areas only need a name to be filled.
            await ListScreenJob.RunAsync<JobAreasComponentViewModel, JobAreasSharedStateService, JobAreaDataView, JobArea2>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new JobAreaEditDialogModel(o));
        }

        // The jobs list screen; then, as JobEditDialog saves a job with a sub-job added in its grid and
        // EmployeesJobsEditDialog assigns it to two employees.
        [Fact]
        public async Task J5_jobs_list_screen_with_sub_jobs_and_employees_assigned()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var state = services.GetRequiredService<JobsSharedStateService>();
            // The code is the first three characters of the text, so "First" and "First edited"
            // both get "Fir" and "Second" gets "Sec". The dialog model is built with five empty
            // collections.
            await ListScreenJob.RunAsync<JobsComponentViewModel, JobsSharedStateService, JobDataView, Job2>(
                services, (o, text) => (o.Code, o.Name) = (text[..3], text), o => o.Name, o => new JobEditDialogModel(o, [], [], [], [], []));

            var job = await state.SaveEntityAsync(new Job2 { IdCompany = 1, Code = "BLD", Name = "Building" });
            // The sub-job points to the parent through IdParent and sits one level down.
            var subJob = await state.SaveEntityAsync(new Job2 { IdCompany = 1, IdParent = job.Id, Level = 1, Code = "BLD-1", Name = "Foundations" });
            // This links employees 1 and 2 to the parent job, with an empty list as the second
            // argument.
            await services.GetRequiredService<IJobRpc>().SaveEmployeesJobsAssociationsAsync(1, [],
                [new EmployeeJob2 { IdEmployee = 1, IdJob = job.Id }, new EmployeeJob2 { IdEmployee = 2, IdJob = job.Id }]);
            // Resetting makes both reads below come from the server rather than from the cache.
            await state.ResetStateAsync();

            // Only the sub-job saved above may hang under the new parent.
            Assert.Equal([subJob.Id], (await state.GetEntitiesAsync()).Where(o => o.IdParent == job.Id).Select(o => o.Id));
            // Order sorts the employee ids, so the comparison does not depend on the order the
            // server returns them in.
            Assert.Equal([1L, 2L], (await services.GetRequiredService<IJobRpc>().GetEmployeesJobsAssociationsAsync(1))
                .Where(o => o.IdJob == job.Id).Select(o => o.IdEmployee).Order());
        }

        // The jobs grid shows no secondary customer for a job saved without one.
        [Fact]
        public async Task J5_jobs_grid_shows_no_secondary_customer_for_a_job_without_one()
        {
            using var scope = server.Services.CreateScope();
            var state = (await server.SignInAsAdminAsync(scope)).GetRequiredService<JobsSharedStateService>();
            // The job is saved with no secondary customer set.
            var job = await state.SaveEntityAsync(new Job2 { IdCompany = 1, Code = "ONE", Name = "One customer" });
            await state.ResetStateAsync();

            // The label must be an empty string, not null.
            Assert.Equal(string.Empty, new JobDataView((await state.GetEntitiesAsync()).Single(o => o.Id == job.Id)).SecondaryCustomerLabel);
        }

        // As EmployeesJobsEditDialog: moving from the first employee to another and saving deletes no link to a closed
        // job, which the dialog's grids do not list.
        [Fact]
        public async Task J5_employees_jobs_dialog_keeps_the_links_to_a_closed_job()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The job is marked Closed, so the dialog's grids do not list it.
            var closed = await services.GetRequiredService<JobsSharedStateService>().SaveEntityAsync(
                new Job2 { IdCompany = 1, Code = "OLD", Name = "Old site", Closed = true });
            var employees = await services.GetRequiredService<EmployeesSharedStateService>().GetEntitiesAsync();
            // Every existing employee is linked to the closed job, so whichever employee is
            // selected has such a link.
            await services.GetRequiredService<IJobRpc>().SaveEmployeesJobsAssociationsAsync(1, [],
                employees.Select(o => new EmployeeJob2 { IdEmployee = o.Id, IdJob = closed.Id }).ToArray());
            // The client built from this recorder captures each request sent, and the final assert
            // reads those requests.
            var sent = new SentRequests();
            // The dialog is created without rendering, so its injected properties are filled in by
            // hand below.
            var dialog = new EmployeesJobsEditDialog();
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            // Every private instance property marked with InjectAttribute gets a value. IJobRpc
            // gets a JobRpc over the recording client, and every other type comes from the
            // signed-in services.
            foreach (var property in typeof(EmployeesJobsEditDialog).GetProperties(Private).Where(o => o.GetCustomAttribute<InjectAttribute>() != null))
                property.SetValue(dialog, property.PropertyType == typeof(IJobRpc)
                    ? new JobRpc(sent.Client<JobGrpcService.JobGrpcServiceClient>(services)) : services.GetRequiredService(property.PropertyType));

            // PrepareDataAsync is private; its returned Task is cast and awaited so the data is
            // loaded before the employee is changed.
            await (Task)typeof(EmployeesJobsEditDialog).GetMethod("PrepareDataAsync", Private)!.Invoke(dialog, null)!;
            // _activeEmployees holds the employees the dialog offers, which is where the next
            // selection is taken from.
            var active = (IEnumerable<LongValueLabel>)typeof(EmployeesJobsEditDialog).GetField("_activeEmployees", Private)!.GetValue(dialog)!;
            // Selecting the last active employee is the move away from the first one.
            typeof(EmployeesJobsEditDialog).GetProperty("SelectedEmployee", Private)!.SetValue(dialog, active.Last());
            // The save goes through the recording client, so the request it sends can be
            // inspected.
            await (Task)typeof(EmployeesJobsEditDialog).GetMethod("SaveChangesAsync", Private)!.Invoke(dialog, null)!;

            // The ids to delete across all recorded save requests must be empty. This also holds
            // if no save request was sent at all.
            Assert.Empty(sent.Requests.OfType<SaveEmployeesJobsAssociationsRequest>().SelectMany(o => o.IdToDelete));
        }

        // As JobEntriesWeeklyEditorPageComponent: the employee's week, two jobs on two days each, saved and reloaded.
        [Fact]
        public async Task J6_weekly_job_times_kept()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var state = services.GetRequiredService<JobsSharedStateService>();
            var first = await state.SaveEntityAsync(new Job2 { IdCompany = 1, Code = "W1", Name = "Warehouse" });
            var second = await state.SaveEntityAsync(new Job2 { IdCompany = 1, Code = "W2", Name = "Workshop" });
            // Both jobs are linked to employee 1 before the editor opens.
            await services.GetRequiredService<IJobRpc>().SaveEmployeesJobsAssociationsAsync(1, [],
                [new EmployeeJob2 { IdEmployee = 1, IdJob = first.Id }, new EmployeeJob2 { IdEmployee = 1, IdJob = second.Id }]);
            var editor = services.GetRequiredService<JobEntriesWeeklyEditorViewModel>();
            // Init runs before InitAsync, in the same order the page calls them.
            editor.Init();
            await editor.InitAsync();
            await editor.SetCurrentEmployeeAsync(1);
            // The editor moves to the week that contains 11 November 2026.
            await editor.MoveToWeekWithDateAsync(new DateTime(2026, 11, 11));

            // Each job gets its minutes on day 0 and half of them on day 2: 240 and 120 for the
            // first job, 120 and 60 for the second.
            foreach (var (job, minutes) in new[] { (first, 240), (second, 120) })
            {
                // AddRow appends a row, so the last row is the one just added.
                editor.AddRow();
                var row = editor.Data.DataRows.Last();
                row.IdJob = job.Id;
                // The day index selects the day within the week, and the ! asserts that the day's
                // data exists.
                row.GetJobEntriesDayData(0)!.Minutes = minutes;
                row.GetJobEntriesDayData(2)!.Minutes = minutes / 2;
            }
            await editor.SaveAsync();

            // Ordering by IdJob matches the expected order only while the first job's id is lower
            // than the second's.
            Assert.Equal([(first.Id, 240, 120), (second.Id, 120, 60)], editor.Data.DataRows.OrderBy(o => o.IdJob)
                .Select(o => (o.IdJob, o.GetJobEntriesDayData(0)!.Minutes, o.GetJobEntriesDayData(2)!.Minutes)));
        }

        // As JobTotalsBaseComponent: the totals of the selected employees asked for the chosen period; the entry the
        // back end found is listed under its job and the job's parent, with the employee's name.
        [Fact]
        public async Task J7_job_totals_asked()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var state = services.GetRequiredService<JobsSharedStateService>();
            var job = await state.SaveEntityAsync(new Job2 { IdCompany = 1, Code = "TOT", Name = "Totals" });
            var subJob = await state.SaveEntityAsync(new Job2 { IdCompany = 1, IdParent = job.Id, Level = 1, Code = "TOT-1", Name = "Totals part" });
            // The entry is put straight into the server's store for employee 2, on the sub-job,
            // with 90 minutes on today's UTC date, so the search period can find it.
            server.Store.Store(new JobEntryInfoDto { Id = 11, IdEmployee = 2, IdJob = subJob.Id, Minutes = 90,
                EntryDate = Timestamp.FromDateTime(DateTime.UtcNow.Date) });
            var totals = services.GetRequiredService<JobTotalsComponentViewModel>();
            totals.Init();
            await totals.InitAsync();

            // The search is for employee 2 only.
            await totals.PerformSearchAsync([2]);

            // Assert.Single fails unless the search returns exactly one row.
            var row = Assert.Single(totals.DataItems);
            // The parent job is the first level and the sub-job the second, and the row carries
            // the stored 90 minutes.
            Assert.Equal((job.Id, subJob.Id, 90), (row.IdJobLevel1, row.IdJobLevel2, row.Minutes));
            // The row's grid cells, built through the descriptor, must show employee 2's name.
            Assert.Contains("Bianchi Giulia", ActivitiesJobsTests.GridCells(new JobTotalEntryDataViewDescriptor(), row));
        }

        [Fact]
        public async Task J8_expense_causals_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // fill sets the name and the Standard causal type, and the dialog model gets an empty
            // collection.
            await ListScreenJob.RunAsync<ExpenseCausalsComponentViewModel, ExpenseCausalsSharedStateService, ExpenseCausalDataView, ExpenseCausal2>(
                await server.SignInAsAdminAsync(scope), (o, text) => (o.Name, o.CausalType) = (text, ExpenseCausalType2.Standard), o => o.Name,
                o => new ExpenseCausalEditDialogModel(o, []));
        }

        // As ExpenseEntriesEditorBaseComponent: two expense notes of an employee entered and saved, then one of them
        // approved; the month reloaded shows the amounts and the approval.
        [Fact]
        public async Task J9_expense_notes_entered_and_one_approved()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The causal is saved first so the notes can refer to its id.
            var causal = await services.GetRequiredService<ExpenseCausalsSharedStateService>().SaveEntityAsync(
                new ExpenseCausal2 { IdCompaniesGroup = 1, Name = "Meals", CausalType = ExpenseCausalType2.Standard });
            var editor = services.GetRequiredService<ExpenseEntriesEditorViewModel>();
            editor.Init();
            await editor.InitAsync();
            // The notes are entered for employee 2.
            await editor.SetIdSelectedEmployeeAsync(2);

            foreach (var amount in new[] { 12.50m, 30m })
            {
                // GetNewExpenseEntry is declared as possibly returning null; the ! asserts that it
                // does not.
                var entry = editor.GetNewExpenseEntry()!;
                (entry.IdExpenseCausal, entry.Amount, entry.Description) = (causal.Id, amount, "Lunch");
                editor.Data.ExpenseEntries.Add(entry);
            }
            // This first save stores both notes, still unapproved.
            await editor.SaveAsync();
            editor.Data.SelectedItems = [editor.Data.ExpenseEntries.Single(o => o.Amount == 30m)];
            // The approval state is applied only to the selected note, the one for 30.
            editor.SetSelectedEntriesApprovalState(ExpenseApprovalState2.Approved);
            // A second save stores the approval.
            await editor.SaveAsync();

            // The note for 12.50 stays New and the note for 30 is Approved.
            Assert.Equal([(12.50m, ExpenseApprovalState2.New), (30m, ExpenseApprovalState2.Approved)],
                editor.Data.ExpenseEntries.OrderBy(o => o.Amount).Select(o => (o.Amount, o.ApprovalState)));
        }

        // As ExpenseEntriesEditorBaseComponent: a month whose expenses are closed up to the 10th; a note added there starts
        // on the 1st, a closed day, and is refused on saving: the month reopened lists nothing.
        [Fact]
        public async Task J9_expense_note_on_a_closed_day_is_not_saved()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var causal = await services.GetRequiredService<ExpenseCausalsSharedStateService>().SaveEntityAsync(
                new ExpenseCausal2 { IdCompaniesGroup = 1, Name = "Parking", CausalType = ExpenseCausalType2.Standard });
            // Opens a fresh view model on March 2026 for employee 3. It is used twice so the final
            // check reads what was stored rather than the editor's own list.
            async Task<ExpenseEntriesEditorViewModel> OpenAsync()
            {
                var screen = services.GetRequiredService<ExpenseEntriesEditorViewModel>();
                screen.Init();
                await screen.InitAsync();
                await screen.SetYearSelected(2026);
                await screen.SetMonthSelected(3);
                await screen.SetIdSelectedEmployeeAsync(3);
                return screen;
            }
            var editor = await OpenAsync();
            // Expenses for employee 3 are locked up to 10 March 2026.
            await editor.UpdateEmployeeExpensesLockingDateAsync(new DateTime(2026, 3, 10));

            var entry = editor.GetNewExpenseEntry()!;
            (entry.IdExpenseCausal, entry.Amount, entry.Description) = (causal.Id, 8m, "Parking");
            editor.Data.ExpenseEntries.Add(entry);
            // The note falls on a locked day, so this save is refused.
            await editor.SaveAsync();

            // The reopened month must list no notes at all.
            Assert.Empty((await OpenAsync()).Data.ExpenseEntries);
        }

        // As ExpenseEntryEditDialog: a note whose causal the passed causals lack (the loader then lists none for it) keeps
        // its amount editable and as stored when its quantity changes.
        [Fact]
        public void J9_expense_note_with_an_unlisted_causal_keeps_its_amount_editable()
        {
            // The causal id 99 is not in the empty causal list, and the dates from MinValue to
            // MaxValue put no limit on the entry date.
            var model = new ExpenseEntryEditDialogModel(new ExpenseEntry2 { Id = 5, IdExpenseCausal = 99, Amount = 12.50m },
                new Gallerio.Zenrinia.DomainModel.Companies.Employee2 { VehicleAmountForKm = 0.40m }, [], DateTime.MinValue, DateTime.MaxValue);

            // Changing the quantity is what would trigger an amount computed from the causal.
            model.Quantity = 3;

            // The amount stays editable and keeps its stored value of 12.50.
            Assert.Equal((false, 12.50m), (model.AmountIsComputed, model.Amount));
        }

        // As ExpenseTotalsBaseComponent: the expense totals of the selected employees asked for the chosen period; the
        // entry the back end found is listed with its amount, the employee's name and its approval state.
        [Fact]
        public async Task J10_expense_totals_asked()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The entry is stored directly for employee 2 with today's UTC date, so the totals
            // search finds it.
            server.Store.Store(new ExpenseEntryInfoDto { Id = 21, IdEmployee = 2, Amount = 12.50m, Description = "Taxi",
                EntryDate = Timestamp.FromDateTime(DateTime.UtcNow.Date) });
            var totals = services.GetRequiredService<ExpenseTotalsComponentViewModel>();
            totals.Init();
            await totals.InitAsync();

            // The search is for employee 2 only.
            await totals.PerformSearchAsync([2]);

            var row = Assert.Single(totals.DataItems);
            // The row carries the stored description and amount.
            Assert.Equal(("Taxi", 12.50m), (row.Description, row.Amount));
            // The cells are built through the expense totals descriptor, as the grid would show
            // them.
            var cells = ActivitiesJobsTests.GridCells(new ExpenseTotalEntryDataViewDescriptor(), row);
            Assert.Contains("Bianchi Giulia", cells);
            // The entry was stored without an approval state and is shown as New.
            Assert.Contains("New", cells);
        }
    }
}
