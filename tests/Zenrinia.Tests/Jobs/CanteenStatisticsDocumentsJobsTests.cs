/*
 * Drives the canteen, statistics and documents screens against the shared test server. Each test
 * opens a DI scope and signs in as admin to get a service provider, then builds view models,
 * shared state services or Rpc wrappers from it. The Rpc wrappers get their typed gRPC clients
 * from a SentRequests recorder, so the asserts read back the last request of a given type after
 * each action. The list-screen tests hand the whole cycle to ListScreenJob. Some tests reach
 * private dialog and component members through reflection, and the last one renders the real
 * component in a bUnit context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Docs;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Gallerio.Zenrinia.DomainModel.Docs;
using Gallerio.Zenrinia.Dto.Docs;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Bunit;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.JsInterop;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Grpc.Services.Canteen.MealReservation;
using Zenrinia.Grpc.Services.Docs.Document;
using Zenrinia.Grpc.Services.Docs.DocumentAssigned;
using Zenrinia.Grpc.Services.Stats;
using Zenrinia.Spa.DataViews.Canteen;
using Zenrinia.Spa.DataViews.Docs;
using Zenrinia.Spa.Rpc.Canteen.MealReservations;
using Zenrinia.Spa.Rpc.Docs.Document;
using Zenrinia.Spa.Rpc.Docs.DocumentAssigned;
using Zenrinia.Spa.Rpc.Stats;
using Zenrinia.Spa.State.Canteen;
using Zenrinia.Spa.State.Docs;
using Zenrinia.Spa.Views.Components.Canteen.MealCategories;
using Zenrinia.Spa.Views.Components.Canteen.MealReservations;
using Zenrinia.Spa.Views.Components.Canteen.MealReservations.MealReservationDialog;
using Zenrinia.Spa.Views.Components.Canteen.MealVoices;
using Zenrinia.Spa.Views.Components.Documents.DocumentCategories;
using Zenrinia.Spa.Views.Components.Documents.DocumentCategories.DocumentCategoryEdit;
using Zenrinia.Spa.Views.Components.Documents.DocumentRules;
using Zenrinia.Spa.Views.Components.Documents.DocumentRules.DocumentRuleEdit;
using Zenrinia.Spa.Views.Components.Documents.DocumentsManagement;
using Zenrinia.Spa.Views.Components.Documents.DocumentsUpload;
using Zenrinia.Spa.Views.Components.Stats.ActiveEmployees;
using Zenrinia.Spa.Views.Components.Stats.OvertimeNotAuthorized;
using Zenrinia.Spa.Views.Components.Stats.Results;
using Zenrinia.Spa.Views.Components.Stats.WorkedDays;

namespace Zenrinia.Tests.Jobs
{
    // The Canteen, Statistics and Documents jobs (M1-M3, ST1-ST4, D1-D4 of shared/JOBS.md), behind the licence check:
    // their screens' view models, state services and Rpc driven directly, for the seeded "Demo Company".
    [Collection(StandInServerCollection.Name)]
    public class CanteenStatisticsDocumentsJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        /// <summary>
        /// The three lambdas give ListScreenJob a way to write a text into Name, read Name back,
        /// and wrap an entity in MealCategoryEditDialogModel.
        /// </summary>
        [Fact]
        public async Task M1_meal_categories_list_screen()
        {
            // A scope per test keeps the services resolved after sign-in to this test alone, and
            // they are disposed when the method returns.
            using var scope = server.Services.CreateScope();
            await ListScreenJob.RunAsync<MealCategoriesComponentViewModel, MealCategoriesSharedStateService, MealCategoryDataView, MealCategory2>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new MealCategoryEditDialogModel(o));
        }

        // A voice belongs to a meal category, whose name the grid shows beside it.
        [Fact]
        public async Task M2_meal_voices_list_screen()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The category is saved first so that its generated Id exists before any voice refers
            // to it.
            var category = await services.GetRequiredService<MealCategoriesSharedStateService>()
                .SaveEntityAsync(new MealCategory2 { IdCompaniesGroup = 1, Name = "Lunch" });

            // The setter is a tuple assignment, so every voice the job creates gets the text as
            // its name and is tied to the Lunch category.
            await ListScreenJob.RunAsync<MealVoicesComponentViewModel, MealVoicesSharedStateService, MealVoiceDataView, MealVoice2>(
                services, (o, text) => (o.Name, o.IdMealCategory) = (text, category.Id), o => o.Name, o => new MealVoiceEditDialogModel(o));
            // The grid's category labels are looked up by category id, so the new id has to map to
            // the saved name.
            Assert.Equal("Lunch", MealVoiceDataView.MealCategoriesLabels[category.Id]);
        }

        // As MealReservationEditDialog saves a guest's reservation (no employee chosen: the guest name is required)
        // with its meal; the search, which the back end answers, is asked for the form's dates and the checked
        // employees, and its row shows the meal by name.
        [Fact]
        public async Task M3_guest_meal_reservation_saved_and_searched()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var category = await services.GetRequiredService<MealCategoriesSharedStateService>().SaveEntityAsync(new MealCategory2 { IdCompaniesGroup = 1, Name = "Dinner" });
            var voice = await services.GetRequiredService<MealVoicesSharedStateService>().SaveEntityAsync(new MealVoice2 { IdCompaniesGroup = 1, IdMealCategory = category.Id, Name = "Soup" });
            // Records every request sent through the clients it hands out, so the last search or
            // save can be checked field by field afterwards.
            var sent = new SentRequests();
            var rpc = new MealReservationRpc(sent.Client<MealReservationGrpcService.MealReservationGrpcServiceClient>(services));
            // The reservation has a company and a time of day but no employee and no guest name,
            // which is the case the validation must reject.
            var reservation = new MealReservation2 { IdCompany = 1, ReservationDate = new DateTime(2026, 3, 2, 20, 0, 0) };
            // The result is kept here and asserted at the end, so the same object can then be
            // given a guest name and validated again.
            var nameless = await ListScreenJob.IsValidAsync(services, new MealReservationEditDialogModel(reservation, []));
            reservation.GuestName = "Visitor";
            Assert.True(await ListScreenJob.IsValidAsync(services, new MealReservationEditDialogModel(reservation, [])));

            // Saved with a single item for the Soup voice; the returned reservation carries the Id
            // that the later reads and the delete use.
            var saved = await rpc.SaveMealReservationAsync(reservation, [new MealReservationItem2 { IdMealVoice = voice.Id }]);
            // The Rpc is cast to its interface so that ActivatorUtilities matches it to the
            // constructor parameter of that type; every other parameter comes from the signed-in
            // provider.
            var screen = ActivatorUtilities.CreateInstance<MealReservationsComponentViewModel>(services, (IMealReservationRpc)rpc);
            // InitAsync runs before the form is filled, so the search below uses the dates set
            // after it.
            await screen.InitAsync();
            (screen.SearchFormModel.FromDate, screen.SearchFormModel.ToDate) = (new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));
            // Company 1 and employees 1 and 2 are the checked tree selection; the request
            // assertions below expect exactly these values.
            await screen.PerformSearchAsync(1, [1, 2]);
            // Both are read back from the back end rather than from the screen, to check what was
            // stored.
            var (stored, items) = (await rpc.GetMealReservationAsync(saved.Id), await rpc.GetMealReservationItemsAsync(saved.Id));
            var listed = screen.DataItems.Where(o => o.IdMealReservation == saved.Id).Select(o => (o.IdMealVoice, o.IdMealCategory, o.GuestName, o.ReservationDate)).ToArray();
            // Assert.Single fails if the search listed any row besides this one. GridCells renders
            // that row through the table descriptor so that the meal's name can be looked for
            // among its cells.
            var cells = ActivitiesJobsTests.GridCells(new MealReservationItemInfosTableDescriptor(), Assert.Single(screen.DataItems));
            // The dialog's "Delete all", then the search again.
            await rpc.DeleteMealReservationsAsync([saved.Id]);
            await screen.PerformSearchAsync(1, [1, 2]);

            Assert.False(nameless);
            // A guest reservation is stored with the guest name and a null employee id.
            Assert.Equal(("Visitor", (long?)null), (stored.GuestName, stored.IdEmployee));
            Assert.Equal([voice.Id], items.Select(o => o.IdMealVoice));
            // The listed row carries only the date part, so the evening time set on the
            // reservation is compared as a date.
            Assert.Equal([(voice.Id, category.Id, "Visitor", reservation.ReservationDate.Date)], listed);
            Assert.DoesNotContain(screen.DataItems, o => o.IdMealReservation == saved.Id);
            // Last returns the request of the second search, after the delete; both searches sent
            // the same filters.
            var search = sent.Last<SearchMealReservationsItemsRequest>();
            Assert.Equal((1, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31)), (search.IdCompany, search.FromDate.ToDateTime(), search.ToDate.ToDateTime()));
            Assert.Equal([1, 2], search.IdEmployees);
            Assert.Contains("Soup", cells);
        }

        // OK on a reservation whose meals were all removed ("Delete all") deletes it; with the back end out of reach
        // the failure is shown as an error.
        [Fact]
        public async Task M3_emptied_reservation_confirmed_with_the_back_end_unreachable_shows_the_error()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // A MealReservationEditDialog instance, whose private Rpc and Model are then set
            // directly because the test does not render it.
            var dialog = CompanyJobsTests.Dialog<MealReservationEditDialog>(services);
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            // The client's channel cannot be reached, so the delete call made on confirmation
            // fails.
            typeof(MealReservationEditDialog).GetProperty("MealReservationRpc", Private)!.SetValue(dialog,
                new MealReservationRpc(new MealReservationGrpcService.MealReservationGrpcServiceClient(StandInServer.Unreachable)));
            // Id 5 with an empty item list is an existing reservation whose meals were all
            // removed, the case where OK deletes it.
            typeof(MealReservationEditDialog).GetProperty("Model", Private)!.SetValue(dialog,
                new MealReservationEditDialogModel(new MealReservation2 { Id = 5, IdCompany = 1, GuestName = "Visitor" }, []));

            // Invoke does not await ConfirmDialog; the test waits for the toast that its failure
            // produces instead.
            typeof(MealReservationEditDialog).GetMethod("ConfirmDialog", Private)!.Invoke(dialog, null);
            // Waits until a toast is shown and returns it.
            var toast = await StandInServer.ToastShownAsync(services);

            Assert.Equal(Zenrinia.Spa.Util.ToastMessageType.Error, toast.State.MessageType);
        }

        // A statistics screen's view model over the app's Stats client, its requests kept as sent.
        private static async Task<TViewModel> StatsScreenAsync<TViewModel>(IServiceProvider services, SentRequests sent) where TViewModel : Zenrinia.Spa.ViewModels.BaseViewModel
        {
            // The StatsRpc is passed in so that the screen's calls go through the recording
            // client. The BaseViewModel constraint is what provides InitAsync.
            var screen = ActivatorUtilities.CreateInstance<TViewModel>(services, new StatsRpc(sent.Client<StatsGrpcService.StatsGrpcServiceClient>(services)));
            await screen.InitAsync();
            return screen;
        }

        // The statistics are computed by the back end: each search sends the user's filters and the two employees
        // checked in the tree, and the screen lists the answer.
        [Fact]
        public async Task ST1_worked_days_asked_with_filters()
        {
            using var scope = server.Services.CreateScope();
            var sent = new SentRequests();
            var screen = await StatsScreenAsync<WorkedDaysComponentViewModel>(await server.SignInAsAdminAsync(scope), sent);
            (screen.SearchFormModel.FromDate, screen.SearchFormModel.ToDate) = (new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));
            // Weekday numbers 6 and 7 arrive as the Saturday and Sunday flags, while Monday stays
            // false.
            screen.SelectedWeekdays = [6, 7];

            // The argument is the tree's checked employee ids, 1 and 2, which arrive in the
            // request unchanged.
            await screen.PerformSearchAsync([1, 2]);

            var request = sent.Last<GetWorkedDaysRequest>();
            Assert.Equal((1, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31)), (request.IdCompany, request.FromDate.ToDateTime(), request.ToDate.ToDateTime()));
            Assert.Equal((true, true, false), (request.WeekDaysFlags.Saturday, request.WeekDaysFlags.Sunday, request.WeekDaysFlags.Monday));
            Assert.Equal([1, 2], request.IdEmployees);
            // The back end answers with no rows for this range, and the screen shows exactly that.
            Assert.Empty(screen.DataItems);
        }

        /// <summary>
        /// Same flow as worked days, against the overtime request and with a different range and
        /// employees.
        /// </summary>
        [Fact]
        public async Task ST2_overtime_not_authorised_asked_with_filters()
        {
            using var scope = server.Services.CreateScope();
            var sent = new SentRequests();
            var screen = await StatsScreenAsync<OvertimeNotAuthorizedComponentViewModel>(await server.SignInAsAdminAsync(scope), sent);
            (screen.SearchFormModel.FromDate, screen.SearchFormModel.ToDate) = (new DateTime(2026, 2, 1), new DateTime(2026, 2, 28));
            // Number 1 arrives as the Monday flag and leaves Sunday false, so 1 to 7 run from
            // Monday to Sunday.
            screen.SelectedWeekdays = [1];

            await screen.PerformSearchAsync([2, 3]);

            var request = sent.Last<GetOvertimeNotAuthorizedRequest>();
            Assert.Equal((1, new DateTime(2026, 2, 1), new DateTime(2026, 2, 28)), (request.IdCompany, request.FromDate.ToDateTime(), request.ToDate.ToDateTime()));
            Assert.Equal((true, false), (request.WeekDaysFlags.Monday, request.WeekDaysFlags.Sunday));
            Assert.Equal([2, 3], request.IdEmployees);
            Assert.Empty(screen.DataItems);
        }

        /// <summary>
        /// The result types chosen on the screen become one boolean per type in the request.
        /// </summary>
        [Fact]
        public async Task ST3_results_asked_for_the_chosen_types()
        {
            using var scope = server.Services.CreateScope();
            var sent = new SentRequests();
            var screen = await StatsScreenAsync<ResultsComponentViewModel>(await server.SignInAsAdminAsync(scope), sent);
            (screen.SearchFormModel.FromDate, screen.SearchFormModel.ToDate) = (new DateTime(2026, 1, 1), new DateTime(2026, 1, 31));
            // Only these two types are chosen, so only OvertimeResults and AbsenceResults arrive
            // as true; Presence, Numeric and Other arrive as false.
            screen.SelectedResultTypes = [BaseVoiceType2.Overtime, BaseVoiceType2.Absence];

            await screen.PerformSearchAsync([1]);

            var request = sent.Last<GetResultsRequest>();
            // This request's company is not checked; only its range and types are.
            Assert.Equal((new DateTime(2026, 1, 1), new DateTime(2026, 1, 31)), (request.FromDate.ToDateTime(), request.ToDate.ToDateTime()));
            Assert.Equal((true, true, false, false, false), (request.OvertimeResults, request.AbsenceResults, request.PresenceResults, request.NumericResults, request.OtherResults));
            Assert.Equal([1], request.IdEmployees);
            Assert.Empty(screen.DataItems);
        }

        /// <summary>
        /// This screen filters by a year alone and has no date range.
        /// </summary>
        [Fact]
        public async Task ST4_active_employees_asked_for_a_year()
        {
            using var scope = server.Services.CreateScope();
            var sent = new SentRequests();
            var screen = await StatsScreenAsync<ActiveEmployeesComponentViewModel>(await server.SignInAsAdminAsync(scope), sent);
            // The year is sent unchanged, together with company 1.
            screen.SearchFormModel.Year = 2025;

            await screen.PerformSearchAsync([1, 2, 3, 4]);

            var request = sent.Last<GetActiveEmployeesRequest>();
            Assert.Equal((1, 2025), (request.IdCompany, request.Year));
            Assert.Equal([1, 2, 3, 4], request.IdEmployees);
            Assert.Empty(screen.DataItems);
        }

        /// <summary>
        /// Same generic list-screen cycle as meal categories, over document categories and their
        /// edit dialog model.
        /// </summary>
        [Fact]
        public async Task D1_document_categories_list_screen()
        {
            using var scope = server.Services.CreateScope();
            await ListScreenJob.RunAsync<DocumentCategoriesComponentViewModel, DocumentCategoriesSharedStateService, DocumentCategoryDataView, DocumentCategory2>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new DocumentCategoryEditDialogModel(o));
        }

        /// <summary>
        /// Same generic list-screen cycle, over document rules and their edit dialog model.
        /// </summary>
        [Fact]
        public async Task D2_document_rules_list_screen()
        {
            using var scope = server.Services.CreateScope();
            await ListScreenJob.RunAsync<DocumentRulesComponentViewModel, DocumentRulesSharedStateService, DocumentRuleDataView, DocumentRule2>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new DocumentRuleEditDialogModel(o));
        }

        // As DocumentsUploadDialog: a file of a type it does not take is refused before any upload; each of two
        // files gets its own reserved document and upload address, and is confirmed with the chosen category.
        [Fact]
        public async Task D3_two_documents_uploaded_and_a_wrong_type_refused()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The category is tied to company 1, the company the uploads are made for.
            var category = await services.GetRequiredService<DocumentCategoriesSharedStateService>().SaveEntityAsync(new DocumentCategory2 { IdCompaniesGroup = 1, IdCompany = 1, Name = "Contracts" });
            // Both files have the same small size, so only the extension tells the valid one from
            // the invalid one.
            var chosen = new[] { new DocumentUploadItem("setup.exe") { Size = 4 }, new DocumentUploadItem("contract.pdf") { Size = 4 } };
            foreach (var item in chosen)
                typeof(DocumentsUploadDialog).GetMethod("ValidateDocument", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(new DocumentsUploadDialog(), [item]);
            var sent = new SentRequests();
            var rpc = new DocumentRpc(sent.Client<DocumentGrpcService.DocumentGrpcServiceClient>(services));

            var reserved = new List<long>();
            foreach (var name in new[] { "contract.pdf", "annex.docx" })
            {
                // One upload request per file, for company 1 with that single file.
                var upload = await rpc.CreateDocumentsUploadDataAsync(1, [new FileToUploadDTO { Name = name, Size = 4 }]);
                Assert.Equal(name, sent.Last<CreateDocumentsUploadDataRequest>().FilesToUpload.Single().Name);
                Assert.False(string.IsNullOrEmpty(upload.PostUri));
                // Exactly one document is reserved per file; its id is kept for the confirmation
                // and for the distinctness check.
                reserved.Add(Assert.Single(upload.Documents).IdDocumentReserved);
                // reserved[^1] is the id just added for this file, which is confirmed with the
                // chosen category.
                await rpc.ConfirmDocumentsUploadAsync(1, category.Id, [reserved[^1]]);
                Assert.Equal((category.Id, reserved[^1]), (sent.Last<ConfirmDocumentsUploadRequest>().IdDocumentCategory, sent.Last<ConfirmDocumentsUploadRequest>().IdDocuments.Single()));
            }

            Assert.Equal([false, true], chosen.Select(o => o.IsValid));
            // Two distinct ids show that the two files did not share a reserved document.
            Assert.Equal(2, reserved.Distinct().Count());
        }

        // The search asks for the form's year, month, category and the employee the documents are assigned to;
        // Assign sends the selected documents to the chosen employees; Metadata sends their new year, month and
        // category.
        [Fact]
        public async Task D4_document_management_searched_assigned_and_given_metadata()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var sent = new SentRequests();
            // Both Rpc objects are cast to their interfaces so that ActivatorUtilities matches
            // them to the constructor's parameters; their clients share one recorder.
            var screen = ActivatorUtilities.CreateInstance<DocumentsManagementComponentViewModel>(services,
                (IDocumentRpc)new DocumentRpc(sent.Client<DocumentGrpcService.DocumentGrpcServiceClient>(services)),
                (IDocumentAssignedRpc)new DocumentAssignedRpc(sent.Client<DocumentAssignedGrpcService.DocumentAssignedGrpcServiceClient>(services)));
            await screen.InitAsync();
            // Saved after InitAsync, yet the form's category choices are still expected to include
            // it by the end of the test.
            var category = await services.GetRequiredService<DocumentCategoriesSharedStateService>().SaveEntityAsync(new DocumentCategory2 { IdCompaniesGroup = 1, IdCompany = 1, Name = "Payslips" });
            (screen.SearchFormModel.Year, screen.SearchFormModel.Month) = (2026, 3);
            (screen.SearchFormModel.IdDocumentCategory, screen.SearchFormModel.IdAssignment) = (category.Id, 2);

            // Setting IdAssignment to an employee id arrives as the AssignedToEmployee filter with
            // that id. Setting a category arrives as the IdCategory filter.
            await screen.PerformSearchAsync();
            // Documents 11 and 12 go to employees 1 and 2; the false flag arrives as
            // AssignToCompany false.
            await screen.AssignDocumentsAsync([11, 12], [1, 2], false);
            // The new year, month and category arrive as set; the false flag arrives as
            // RemoveDocumentCategory false.
            await screen.SetDocumentsMetadataAsync([11, 12], 2026, 4, category.Id, false);
            // Remove: a stored document's assignment (the back end's) removed, then the search again.
            var document = (Zenrinia.Grpc.Model.Docs.DocumentDto)server.Store.Store(new Zenrinia.Grpc.Model.Docs.DocumentDto { IdCompany = 1, Year = 2026, Month = 3 });
            var assigned = (Zenrinia.Grpc.Model.Docs.DocumentAssignedDto)server.Store.Store(new Zenrinia.Grpc.Model.Docs.DocumentAssignedDto { IdDocument = document.Id, IdEmployee = 2 });
            // Searched again so that the screen holds the stored document and its assignment
            // before the removal.
            await screen.PerformSearchAsync();
            // Taken before the removal: the document's one assignment, for employee 2.
            var assignments = screen.GetItemById(document.Id).GetAssignments().Select(o => o.Id).ToArray();
            await screen.RemoveDocumentsAssignmentsAsync([assigned.Id]);
            await screen.PerformSearchAsync();

            Assert.Contains(screen.SearchFormModel.DocumentCategories, o => o.Value == category.Id && o.Label == "Payslips");
            // The last of the three searches; all of them sent the same form values.
            var search = sent.Last<SearchDocumentsRequest>();
            Assert.Equal((1, 2026, 3, (int)DocumentAssignationFilterType.AssignedToEmployee, (long?)2, (int)DocumentCategoryFilterType.IdCategory, (long?)category.Id),
                (search.IdCompany, search.Year, search.Month, search.AssignationFilter, search.IdAssignedToEmployee, search.CategoryFilter, search.IdCategory));
            var assign = sent.Last<AssignDocumentsRequest>();
            Assert.Equal([11, 12], assign.IdDocuments);
            Assert.Equal(([1, 2], false), (assign.IdEmployeesAssignees, assign.AssignToCompany));
            var metadata = sent.Last<SetDocumentsMetadataRequest>();
            Assert.Equal(((int?)2026, (int?)4, (long?)category.Id, false), (metadata.Year, metadata.Month, metadata.IdDocumentCategory, metadata.RemoveDocumentCategory));
            Assert.Equal([assigned.Id], assignments);
            Assert.Empty(screen.GetItemById(document.Id).GetAssignments());
        }

        // Searched for one employee, Remove on a document also assigned to another employee takes off that employee's
        // assignment alone, as its confirmation says.
        [Fact]
        public async Task D4_document_management_remove_keeps_the_other_assignees()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // Dated in the current year and month so that the screen's search can find it without
            // the form being changed.
            var document = (Zenrinia.Grpc.Model.Docs.DocumentDto)server.Store.Store(new Zenrinia.Grpc.Model.Docs.DocumentDto { IdCompany = 1, Year = DateTime.Today.Year, Month = DateTime.Today.Month });
            // Employee 2's assignment is the one the screen is searched for and removes.
            server.Store.Store(new Zenrinia.Grpc.Model.Docs.DocumentAssignedDto { IdDocument = document.Id, IdEmployee = 2 });
            // Employee 1's assignment must survive the removal; its id is the only one expected at
            // the end.
            var other = (Zenrinia.Grpc.Model.Docs.DocumentAssignedDto)server.Store.Store(new Zenrinia.Grpc.Model.Docs.DocumentAssignedDto { IdDocument = document.Id, IdEmployee = 1 });
            await using var browser = new BunitContext();
            // In Loose mode, JS calls with no setup return defaults instead of failing the render.
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            // The grid reports the stored document as its selection whenever the component asks
            // for the selected ids.
            browser.JSInterop.Setup<long[]>("getSelectedIds").SetResult([document.Id]);
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            browser.Services.AddScoped<IModuleImporterInteropService, ShimModuleImporterInteropService>();
            browser.Services.AddScoped<IJsInteropObjectsFactoryService, JsInteropObjectsFactoryService>();
            // Any service not registered in the bUnit context comes from the signed-in scope, such
            // as the Rpc clients and the state services.
            browser.Services.AddFallbackServiceProvider(services);
            var screen = browser.Render<DocumentsManagementComponent>();
            // The employees tree's timers render from a timer thread, which a test host does not survive: they do nothing here.
            var tree = screen.FindComponent<EmployeesTree>().Instance;
            // Setting the private field that holds the Elapsed handlers to null on each
            // TimerHelper the tree owns leaves a tick with nothing to call.
            foreach (var timer in typeof(EmployeesTree).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(o => o.FieldType == typeof(TimerHelper)))
                typeof(TimerHelper).GetField(nameof(TimerHelper.Elapsed), BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(timer.GetValue(tree), null);
            var grid = screen.FindComponent<JsGridBase<DocumentSearchResultDataView>>();
            // Polls for up to 5000 ms until the JS grid reports it has been created, since
            // searches load rows into that grid.
            Assert.True(SpinWait.SpinUntil(() => grid.Instance.JsGridCreated, 5000));
            // Once the screen has loaded the employees it offers as assignees.
            var filter = ((DocumentsManagementComponentViewModel)typeof(DocumentsManagementComponent)
                .GetProperty("ViewModel", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(screen.Instance)).SearchFormModel;
            screen.WaitForAssertion(() => Assert.Contains(filter.Assignments, o => o.Value == 2));

            // Run on the renderer's dispatcher, as the assigned-to selector would, choosing
            // employee 2.
            await screen.InvokeAsync(() => screen.Instance.HandleAssignedToChanged(2));
            // Counting the loads so far lets the check below look only at loads the search click
            // causes.
            var loads = browser.JSInterop.Invocations["setDataSource"].Count;
            screen.Find(".documents-management-component__search-button button").Click();
            // Arguments[0] of each later setDataSource call is the row array; the search has
            // loaded once the stored document is among the rows.
            screen.WaitForAssertion(() => Assert.Contains(browser.JSInterop.Invocations["setDataSource"].Skip(loads),
                o => ((object[])o.Arguments[0]).Cast<DocumentSearchResultDataView>().Any(r => r.Id == document.Id)));
            // Raises the grid's selection-change event; the check that follows waits for Remove to
            // become enabled.
            grid.Find(".as-js-grid__grid").TriggerEvent("onas_grid_selectionchanged", EventArgs.Empty);
            // A function rather than a value, because each re-render replaces the button elements;
            // the button is matched by its localized text.
            var remove = () => screen.FindAll("button").First(o => o.TextContent.Trim() == MainStrings.DocumentsManagement_Remove);
            screen.WaitForAssertion(() => Assert.False(remove().HasAttribute("disabled")));
            remove().Click();
            // Runs the pending confirmation callback on the dispatcher, as pressing OK in the
            // global dialog would.
            await screen.InvokeAsync(services.GetRequiredService<GlobalDialogsStateService>().State.ConfirmedCallback);

            // Only employee 1's assignment is left for the document in the server's store.
            screen.WaitForAssertion(() => Assert.Equal([other.Id], server.Store.Query(Zenrinia.Grpc.Model.Docs.DocumentAssignedDto.Descriptor, null)
                .Cast<Zenrinia.Grpc.Model.Docs.DocumentAssignedDto>().Where(o => o.IdDocument == document.Id).Select(o => o.Id)));
        }
    }
}
