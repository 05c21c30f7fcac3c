/*
 * Exercises the HR screens of the app against the shared server fixture by calling their view
 * models, shared state services and Rpc clients in the order the screens and dialogs would, then
 * reading back what the back end kept. Each case opens its own DI scope and resolves everything
 * from the provider returned by SignInAsAdminAsync, so every call carries the admin sign-in.
 * Generic list screens go through ListScreenJob.RunAsync. The report cases use Reports to capture
 * the outgoing gRPC requests and check their fields. Search screens read rows placed beforehand
 * with server.Store. Failure cases swap in an Rpc built on StandInServer.Unreachable and wait for
 * the error toast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Bunit;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using GrpcModel = Zenrinia.Grpc.Model;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Grpc.Services.Application.User;
using Zenrinia.Spa.Facade.Application;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Rpc.Application.Attachments;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Rpc.HR.CompanyAssets;
using Zenrinia.Spa.Rpc.HR.CompanyHRConfigurations;
using Zenrinia.Spa.Rpc.HR.Courses;
using Zenrinia.Spa.Rpc.HR.DueDates;
using Zenrinia.Spa.Rpc.HR.EmployeeEventsCategories;
using Zenrinia.Grpc.Services.HR.PaymentBatches;
using Zenrinia.Grpc.Services.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Rpc.HR.PaymentBatches;
using Zenrinia.Spa.Rpc.HR.ProtectionDevices;
using Zenrinia.Spa.Rpc.HR.SanitaryAttributes;
using Zenrinia.Spa.Rpc.HR.WorkRisks;
using Zenrinia.Spa.Model.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Rpc.HR.EmployeeCourses;
using Zenrinia.Spa.Rpc.HR.EmployeeHealthChecks;
using Zenrinia.Grpc.Services.Reporting.HRReport;
using Zenrinia.Spa.Rpc.Reporting.HRReport;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Metadata.HR;
using Zenrinia.Spa.ViewModels.HR;
using Zenrinia.Spa.Views.Components.HR.CompanyAssets;
using Zenrinia.Spa.Views.Components.HR.Courses;
using Zenrinia.Spa.Views.Components.HR.DueDateTypes;
using Zenrinia.Spa.Views.Components.HR.DueDatesRegister;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseAssign;
using Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Views.Components.HR.EmployeeEventsCategories;
using Zenrinia.Spa.Views.Components.HR.PaymentBatches.Editing;
using Zenrinia.Spa.Views.Components.HR.ProtectionDevices;
using Zenrinia.Spa.Views.Components.HR.SanitaryAttributes;
using Zenrinia.Spa.Views.Components.HR.WorkRisks;

namespace Zenrinia.Tests.Jobs
{
    // The HR jobs (H1-H19 of shared/JOBS.md), behind the licence check: their screens' view models, state services
    // and Rpc driven directly, as the screens and dialogs call them, for the seeded "Demo Company".
    [Collection(StandInServerCollection.Name)]
    public class HRJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        // The app's HR report Rpc over its own client, keeping the requests it sends.
        private static (HRReportRpc Rpc, SentRequests Sent) Reports(IServiceProvider services)
        {
            // A new recorder is made per call, so sent.Last<T>() only sees requests made through
            // the Rpc returned alongside it.
            var sent = new SentRequests();
            // The client is built from the signed-in provider passed in, so the recorded requests
            // go out under the admin session of that scope.
            return (new HRReportRpc(sent.Client<HRReportGrpcService.HRReportGrpcServiceClient>(services)), sent);
        }

        /// <summary>
        /// Two saves in a row check that the second updates the first rather than adding one: on
        /// the second pass FirstOrDefault finds the configuration saved with 60, and it is
        /// overwritten with 45.
        /// </summary>
        [Fact]
        public async Task H1_hr_configuration_keeps_its_values()
        {
            // The block disposes the signed-in scope before the read-back, which goes through a
            // fresh scope and straight to the Rpc, so the values come from the server and not from
            // the state service that saved them.
            using (var scope = server.Services.CreateScope())
            {
                // Every service below is resolved from this returned provider, not from
                // scope.ServiceProvider, so calls are made as the signed-in admin.
                var services = await server.SignInAsAdminAsync(scope);
                var state = services.GetRequiredService<CompanyHRConfigurationSharedStateService>();
                // As EmployeeEditDialog reads it: none stored yet.
                Assert.Null(await state.GetEntityAsync(0, false));
                // As HrConfigurationEditDialog, OK twice: the stored configuration, else a new one for the company.
                foreach (var days in new[] { 60, 45 })
                {
                    // First pass: nothing stored, so a new configuration for company 1 is made.
                    // Second pass: the one just saved comes back and is edited in place.
                    var config = (await state.GetEntitiesAsync()).FirstOrDefault() ?? new CompanyHRConfiguration { IdCompany = 1 };
                    // Each pass sets a single ContractTerm urgency entry, so the read-back value
                    // tells which pass won: 60 on the first, 45 on the second.
                    config.SetDueDatesUrgencySettings(new Dictionary<DueDateTypeForSearch, int> { [DueDateTypeForSearch.ContractTerm] = days });
                    // The auditing target is the same on both passes, so its assert only shows it
                    // survived the save, not which pass wrote it.
                    config.SetRequiredAuditingCommentsTargets(new Dictionary<AuditObjectType, string[]> { [AuditObjectType.Employee] = ["LastName"] });
                    await state.SaveEntityAsync(config);
                }
            }

            // The scope made here is not disposed; it only serves this single read.
            var stored = await server.Services.CreateScope().ServiceProvider.GetRequiredService<ICompanyHRConfigurationRpc>()
                .GetCompanyHRConfigurationAsync(1);

            Assert.Equal(1, stored.IdCompany);
            // 45 rather than 60 proves the second pass replaced the first configuration instead of
            // storing a second one.
            Assert.Equal(45, stored.GetDueDatesUrgencySettings()[DueDateTypeForSearch.ContractTerm]);
            Assert.Equal(["LastName"], stored.GetRequiredAuditingCommentsTargets()[AuditObjectType.Employee]);
        }

        /// <summary>
        /// The type arguments are the screen's view model, its shared state service, its grid data
        /// view and its entity. The lambdas fill a new item from a text, pick the value it is
        /// checked by, and wrap an item in the edit dialog model whose validation is run.
        /// </summary>
        [Fact]
        public async Task H2_sanitary_attributes_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // The tuple assignment sets both the name and the attribute type from one text, so
            // every created attribute is a Limitation.
            await ListScreenJob.RunAsync<SanitaryAttributesComponentViewModel, SanitaryAttributesSharedStateService, SanitaryAttributeDataView, SanitaryAttribute2>(
                await server.SignInAsAdminAsync(scope), (o, text) => (o.Name, o.AttributeType) = (text, SanitaryAttributeType.Limitation), o => o.Name,
                o => new SanitaryAttributeEditDialogModel(o));
        }

        [Fact]
        public async Task H3_work_risks_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // Only the name is filled in; no other field is set on a new work risk.
            await ListScreenJob.RunAsync<WorkRisksComponentViewModel, WorkRisksSharedStateService, WorkRiskDataView, WorkRisk2>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new WorkRiskEditDialogModel(o));
        }

        [Fact]
        public async Task H4_protection_devices_list_screen_and_an_uploaded_attachment()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The same attachment Rpc is used for the upload data, the save, the listing and the
            // download URL, in that order.
            var attachmentRpc = services.GetRequiredService<IAttachmentRpc>();

            // The list-screen job runs first; the device saved afterwards is a separate one, used
            // only as the attachment's owner.
            await ListScreenJob.RunAsync<ProtectionDevicesComponentViewModel, ProtectionDevicesSharedStateService, ProtectionDeviceDataView, ProtectionDevice2>(
                services, (o, text) => o.Name = text, o => o.Name, o => new ProtectionDeviceEditDialogModel(o));
            // The saved device supplies the Id that, as a string, becomes the attachment store
            // key.
            var edited = await services.GetRequiredService<ProtectionDevicesSharedStateService>().SaveEntityAsync(
                new ProtectionDevice2 { IdDomain = 1, IdCompaniesGroup = 1, Name = "Ear plugs EN 352" });
            // The later listing uses the same company, key and target type; if any of the three
            // differed, the listing would not include this file.
            var uploadArgs = new GetAttachmentsUploadDataArgs { IdCompany = 1, AttachmentStoreKey = edited.Id.ToString(), TargetType = AttachmentTargetType.EmployeeProtectionDevice };
            // FileSize 4 matches the four bytes of the "%PDF" content posted below.
            uploadArgs.Files.Add(new UploadFileDto { FileName = "sheet.pdf", FileSize = 4 });
            // One file is requested, so exactly one upload entry is expected. It carries the form
            // fields to post and the candidate record to save afterwards.
            var uploadData = Assert.Single((await attachmentRpc.GetAttachmentsUploadDataAsync(uploadArgs)).AttachmentsData);
            // Posted as UploadAttachmentsDialog posts it: to the app's UploadBaseUrl (else S3BaseUrl), read from the
            // settings the browser loads, with the upload data's fields.
            var http = services.GetRequiredService<HttpClient>();
            // The settings are fetched over HTTP from appsettings.json, the same file the browser
            // loads, rather than read from the server's own configuration.
            var settings = new ConfigurationBuilder().AddJsonStream(await http.GetStreamAsync("appsettings.json")).Build();
            using var form = new MultipartFormDataContent();
            // Every header from the upload data becomes a form field named by its key, and all of
            // them are added before the file part; S3-style form posts expect the file to come
            // after the other fields.
            foreach (var header in uploadData.PostHttpHeaders)
                form.Add(new StringContent(header.Value), header.Key);
            // The part name is "file" and the file name matches the one declared in the upload
            // request.
            form.Add(new ByteArrayContent("%PDF"u8.ToArray()), "file", "sheet.pdf");
            // An UploadBaseUrl that is empty or only whitespace counts as unset, so the post goes
            // to S3BaseUrl instead.
            using var posted = await http.PostAsync(string.IsNullOrWhiteSpace(settings["UploadBaseUrl"]) ? settings["S3BaseUrl"] : settings["UploadBaseUrl"], form);
            // The candidate is saved only after the post, so the record points to content that is
            // already stored.
            var saved = await attachmentRpc.SaveAttachmentAsync(uploadData.AttachmentCandidate);

            var listed = await attachmentRpc.GetAttachmentsByStoreKeyAndTargetTypeAsync(1, edited.Id.ToString(), AttachmentTargetType.EmployeeProtectionDevice);

            // The listing returns the source file name declared in the upload request, not
            // anything read from the posted part.
            Assert.Equal(["sheet.pdf"], listed.Select(o => o.SourceFileName));
            // The status check comes after the other calls so the listing and save still run when
            // the post fails, and the message shows the status code.
            Assert.True(posted.IsSuccessStatusCode, posted.StatusCode.ToString());
            // Downloading from the returned URL and getting "%PDF" back shows the posted bytes
            // reached storage and are served under the saved record's Id.
            Assert.Equal("%PDF", await http.GetStringAsync(await attachmentRpc.GetAttachmentDownloadUrlAsync(saved.Id)));
        }

        // Then the courses-performed report of a period, as CoursesPerformedReportDialog asks it.
        [Fact]
        public async Task H5_courses_list_screen_and_courses_performed_report()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // text[..3] needs a text at least three characters long; the code is its first three
            // characters, with fixed validity years of 5 and 240 minutes.
            await ListScreenJob.RunAsync<CoursesComponentViewModel, CoursesSharedStateService, CourseDataView, Course2>(
                services, (o, text) => (o.Code, o.Name, o.ValidityYears, o.Minutes) = (text[..3], text, 5, 240), o => o.Name,
                o => new CourseEditDialogModel(o));

            // Only the outgoing request is checked here; the report's answer is not read.
            var (reports, sent) = Reports(services);
            // Company 1 and a period spanning one full year.
            await reports.PrintCoursesPerformedReportAsync(1, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31));

            var request = sent.Last<PrintCoursesPerformedReportRequest>();
            // Timestamp.ToDateTime gives UTC-kind values, but DateTime equality compares ticks
            // only, so they match the unspecified-kind dates passed in when the moments are equal.
            Assert.Equal((1L, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31)), (request.IdCompany, request.FromDate.ToDateTime(), request.ToDate.ToDateTime()));
        }

        [Fact]
        public async Task H6_employee_event_categories_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // As with work risks, only the name is filled in for a new category.
            await ListScreenJob.RunAsync<EmployeeEventsCategoriesComponentViewModel, EmployeeEventsCategoriesSharedStateService, EmployeeEventsCategoryDataView, EmployeeEventsCategory2>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new EmployeeEventsCategoryEditDialogModel(o));
        }

        // A category opened while its users can't be fetched (the back end out of reach) shows the error.
        [Fact]
        public async Task H6_category_opened_with_the_back_end_unreachable_shows_the_error()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The dialog is built from the signed-in services, with its injected members taken
            // from there.
            var dialog = CompanyJobsTests.Dialog<EmployeeEventsCategoryEditDialog>(services);
            // The state service gets its other constructor arguments from services, but its
            // UserRpc talks over the Unreachable channel, so any user fetch fails.
            var users = ActivatorUtilities.CreateInstance<UsersSharedStateService>(services, new UserRpc(new UserGrpcService.UserGrpcServiceClient(
                StandInServer.Unreachable)));
            // UserFacadeService is a non-public property, so it is set by reflection. The
            // null-forgiving call throws if the property is not found under that name.
            typeof(EmployeeEventsCategoryEditDialog).GetProperty("UserFacadeService", BindingFlags.Instance | BindingFlags.NonPublic)!
                .SetValue(dialog, ActivatorUtilities.CreateInstance<UserFacadeService>(services, users));

            // Showing an existing category starts the fetch of its users; it fails, and the
            // failure surfaces as a toast rather than an exception here.
            dialog.Show(new EmployeeEventsCategory2 { Id = 3, Name = "Training" });
            // Waits until a toast appears, since the failing fetch finishes after Show returns.
            var toast = await StandInServer.ToastShownAsync(services);

            Assert.Equal(Zenrinia.Spa.Util.ToastMessageType.Error, toast.State.MessageType);
        }

        [Fact]
        public async Task H7_due_date_types_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // The entity type here is DueDateType itself, the only screen in this file whose
            // entity has no "2" suffix.
            await ListScreenJob.RunAsync<DueDateTypesComponentViewModel, DueDateTypesSharedStateService, DueDateTypeDataView, DueDateType>(
                await server.SignInAsAdminAsync(scope), (o, text) => o.Name = text, o => o.Name, o => new DueDateTypeEditDialogModel(o));
        }

        [Fact]
        public async Task H8_company_assets_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // IdAssignedEmployee 2 ties each asset to employee 2 of the seeded company.
            await ListScreenJob.RunAsync<CompanyAssetsComponentViewModel, CompanyAssetsSharedStateService, CompanyAssetDataView, CompanyAsset2>(
                await server.SignInAsAdminAsync(scope), (o, text) => (o.Code, o.Name, o.IdAssignedEmployee) = (text[..3], text, 2), o => o.Name,
                o => new CompanyAssetEditDialogModel(o));
        }

        // The code is optional: an asset saved without one leaves the next asset without one valid too.
        [Fact]
        public async Task H8_second_company_asset_without_a_code_passes_the_dialog()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var screen = services.GetRequiredService<CompanyAssetsComponentViewModel>();
            // The screen is initialised before asking it for new items, as the screen does on
            // load.
            await screen.InitAsync();
            // The new item is taken from the screen rather than constructed, so it carries
            // whatever the screen puts on new assets.
            var desk = screen.GetNewItemForEdit();
            desk.Name = "Desk";
            // The desk is saved with no code, so validating the chair below compares it against an
            // existing asset that also has none.
            await services.GetRequiredService<CompanyAssetsSharedStateService>().SaveEntityAsync(desk);
            var chair = screen.GetNewItemForEdit();
            chair.Name = "Chair";

            // Passing validation shows two code-less assets are not treated as a duplicate code.
            Assert.True(await ListScreenJob.IsValidAsync(services, new CompanyAssetEditDialogModel(chair)));
        }

        [Fact]
        public async Task H9_payment_batches_edit_changes_copy_adds()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var state = services.GetRequiredService<PaymentBatchesSharedStateService>();
            // The batch starts with one item of 100 for employee 1.
            var batch = await state.SaveEntityAsync(new PaymentBatch { IdDomain = 1, IdCompany = 1, Description = "November", PaymentDate = new DateTime(2026, 11, 1) },
                [new PaymentBatchItem { IdDomain = 1, IdEmployee = 1, Amount = 100 }]);

            // The entity and its items are read back together, as the edit dialog gets them.
            var (forEdit, items) = await state.GetEntityWithItemsAsync(batch.Id);
            forEdit.Description = "November bonus";
            // Each item is changed in place to 150 inside Select; ToArray runs the projection
            // before the save, so the save receives the changed items.
            await state.SaveEntityAsync(forEdit, items.Select(o => { o.Amount = 150; return o; }).ToArray());
            var (forCopy, copyItems) = await state.GetEntityWithItemsAsync(batch.Id);
            // An Id of 0 makes the save create a new batch from the same values instead of
            // updating the edited one.
            forCopy.Id = 0;
            // Item Ids and parent Ids are zeroed too, so the copy gets its own new items rather
            // than the edited batch's rows.
            var copy = await state.SaveEntityAsync(forCopy, copyItems.Select(o => { o.Id = 0; o.IdPaymentBatch = 0; return o; }).ToArray());
            var viewModel = services.GetRequiredService<PaymentBatchesComponentViewModel>();
            // The screen's grid is loaded from the state service after both saves, so it should
            // list the edited batch and the copy.
            await viewModel.LoadDataFromStateAsync();
            // The edited batch is read straight from the Rpc, not from the state service.
            var (edited, editedItems) = await services.GetRequiredService<IPaymentBatchRpc>().GetPaymentBatchAsync(batch.Id);

            Assert.Equal("November bonus", edited.Description);
            // A single amount of 150 shows the edit changed the existing item instead of adding
            // one.
            Assert.Equal([150m], editedItems.Select(o => o.Amount));
            Assert.NotEqual(batch.Id, copy.Id);
            // The filter on the edited description leaves out batches saved by other cases on the
            // shared server; the original is expected before its copy.
            Assert.Equal([batch.Id, copy.Id], viewModel.Data.DataItems.Where(o => o.Description == "November bonus").Select(o => o.Id));
        }

        // Edit on a batch that can't be fetched (the back end out of reach) shows the error and opens no dialog.
        [Fact]
        public async Task H9_payment_batch_opened_with_the_back_end_unreachable_shows_the_error()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The helper returns the toast's message type and how many windows were left open. The
            // factory builds the batches state service on an Rpc over the Unreachable channel, and
            // the last lambda opens batch 1 in the dialog.
            var (messageType, openWindows) = await StandInServer.ShowWithServiceUnreachableAsync<PaymentBatchEditDialog, PaymentBatchesSharedStateService>(services,
                () => ActivatorUtilities.CreateInstance<PaymentBatchesSharedStateService>(services, new PaymentBatchRpc(
                    new PaymentBatchGrpcService.PaymentBatchGrpcServiceClient(StandInServer.Unreachable))),
                o => o.Show(1, false));

            Assert.Equal(Zenrinia.Spa.Util.ToastMessageType.Error, messageType);
            // Zero open windows shows the dialog does not stay open when the fetch of the batch
            // fails.
            Assert.Equal(0, openWindows);
        }

        // As DueDatesRegisterComponent: the period and the selected employees searched; the register lists what the
        // back end found with the employee's name, and the row opens its employee.
        [Fact]
        public async Task H10_due_dates_register_searched_and_a_row_opened()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The row is placed in the store for the back end to return. Its date is computed at
            // run time as ten days after today's UTC date, not a fixed day.
            server.Store.Store(new GrpcModel.HR.DueDateWithStateDto { Id = 7, IdEmployee = 2, EntityDescription = "Contract", DueDateType = (int)DueDateTypeForSearch.ContractTerm,
                Date = Timestamp.FromDateTime(DateTime.UtcNow.Date.AddDays(10)) });
            var viewModel = services.GetRequiredService<DueDatesRegisterComponentViewModel>();
            // Init and then InitAsync, in the order the component calls them.
            viewModel.Init();
            await viewModel.InitAsync();

            // The search asks for employee 2, the employee of the stored row.
            await viewModel.PerformSearchAsync([2]);
            // Exactly one row proves the register listed what the back end found for that
            // employee.
            var row = Assert.Single(viewModel.DataItems);

            // EmployeesLabels is a static map on the data view, keyed by employee id; the search
            // fills it with the name shown in the row.
            Assert.Equal(("Contract", "Bianchi Giulia"), (row.EntityDescription, DueDateResultDataView.EmployeesLabels[row.IdEmployee]));
            // Opening the row resolves its employee id to the full employee record.
            Assert.Equal("Bianchi", (await viewModel.GetEmployeeAsync(row.IdEmployee)).LastName);
        }

        // A health-check row opened with the back end out of reach shows the error and opens nothing.
        [Fact]
        public Task H10_health_check_row_opened_with_the_back_end_unreachable_shows_the_error() =>
            HealthCheckOpenedWithTheBackEndUnreachableShowsTheErrorAsync<DueDatesRegisterComponent>();

        // As DataVariationsQueryComponent: the audit trail of the selected employees, one row per changed field.
        [Fact]
        public async Task H11_audit_trail_searched()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // One entry with a single changed field, so one row is expected, carrying the target's
            // description and the old and new values.
            server.Store.Store(new GrpcModel.HR.DataVariationDto { Id = 5, IdCompany = 1, IdCompaniesGroup = 1, IdDomain = 1, IdTargetObject = 2, TargetObjectDescription = "Bianchi Giulia",
                VariationType = GrpcModel.Application.AuditVariationType.Edited, VariationDateTime = Timestamp.FromDateTime(DateTime.UtcNow),
                Entries = { new GrpcModel.HR.DataVariationEntryDto { FieldName = "LastName", OldValue = "Bianchi", NewValue = "Bianchi Neri" } } });
            var viewModel = services.GetRequiredService<DataVariationsQueryComponentViewModel>();
            viewModel.Init();
            await viewModel.InitAsync();

            // The search covers employee 2, the target object of the stored variation.
            await viewModel.PerformSearchAsync([2]);

            var row = Assert.Single(viewModel.DataItems);
            Assert.Equal(("Bianchi Giulia", "LastName", "Bianchi", "Bianchi Neri"), (row.TargetObjectDescription, row.FieldDescription, row.OldValue, row.NewValue));
        }

        // As EmployeeCoursesQueryComponent: searched by keyword, the course the back end found listed with its employee,
        // then opened with its sessions.
        [Fact]
        public async Task H12_employee_courses_query_searched_and_a_course_opened()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // Assigning to one employee returns one course, whose Id is reused for the query row.
            // The last argument is passed as null.
            var assigned = Assert.Single(await services.GetRequiredService<IEmployeeCourseRpc>().AssignEmployeeCourseAsync([3],
                new EmployeeCourse2 { Code = "FA", Name = "First aid", Minutes = 120 }, [new EmployeeCourseSession2 { Minutes = 120, SessionDate = new DateTime(2026, 11, 3) }], null));
            // The stored info row has the same Id as the assigned course, so opening the row loads
            // that real course and its sessions.
            server.Store.Store(new GrpcModel.Jobs.EmployeeCourseInfoDto { Id = assigned.Id, IdEmployee = 3, Code = "FA", Name = "First aid", Minutes = 120 });
            var viewModel = services.GetRequiredService<EmployeeCoursesQueryComponentViewModel>();
            viewModel.Init();
            await viewModel.InitAsync();
            // The keyword is set on the search form before the search, so it travels with the
            // request.
            viewModel.SearchFormModel.SearchKeyword = "aid";

            // The search covers employee 3, the one the course was assigned to.
            await viewModel.PerformSearchAsync([3]);
            var row = Assert.Single(viewModel.DataItems);
            // The row's Id is the assigned course's Id, so this loads the course and its single
            // 120-minute session.
            var (course, sessions) = await viewModel.LoadEmployeeCourseWithSessionsAsync(row.Id);

            Assert.Equal("Verdi Luca", EmployeeCourseInfoDataView.EmployeesLabels[row.IdEmployee]);
            Assert.Equal("First aid", course.Name);
            Assert.Equal([120], sessions.Select(o => o.Minutes));
        }

        // As EmployeeHealthChecksQueryComponent: the checks the back end found for the selected employees, listed
        // with the employee's name.
        [Fact]
        public async Task H13_employee_health_checks_query_searched()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The check is marked suitable with limitations, its next visit today, for employee 2.
            server.Store.Store(new GrpcModel.HR.EmployeeHealthCheckInfoDto { Id = 4, IdEmployee = 2, IsSuitable = true, HasLimitations = true,
                NextVisitDate = Timestamp.FromDateTime(DateTime.UtcNow.Date) });
            var viewModel = services.GetRequiredService<EmployeeHealthChecksQueryComponentViewModel>();
            viewModel.Init();
            await viewModel.InitAsync();
            // Filtering on the next check date matches the stored row's NextVisitDate.
            viewModel.SearchFormModel.FilterDateType = EmployeeHealthCheckFilterDateType.NextCheckDate;

            await viewModel.PerformSearchAsync([2]);

            var row = Assert.Single(viewModel.DataItems);
            // The label map is filled by the search, as on the due-dates register.
            Assert.Equal(("Bianchi Giulia", true), (EmployeeHealthCheckInfoDataView.EmployeesLabels[row.IdEmployee], row.HasLimitations));
        }

        // Open selected on a check that can't be fetched (the back end out of reach) shows the error and opens nothing.
        [Fact]
        public Task H13_health_check_opened_with_the_back_end_unreachable_shows_the_error() =>
            HealthCheckOpenedWithTheBackEndUnreachableShowsTheErrorAsync<EmployeeHealthChecksQueryComponent>();

        // The screen's OpenEmployeeHealthCheckEditor, its health checks read through a channel that reaches no back end.
        private async Task HealthCheckOpenedWithTheBackEndUnreachableShowsTheErrorAsync<TComponent>() where TComponent : new()
        {
            // TComponent needs a parameterless constructor so the component can be built directly,
            // as the two screens that use this helper can be.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var component = CompanyJobsTests.Dialog<TComponent>(services);
            // The Rpc talks over the Unreachable channel, so every health-check fetch fails.
            var rpc = new EmployeeHealthCheckRpc(new EmployeeHealthCheckGrpcService.EmployeeHealthCheckGrpcServiceClient(StandInServer.Unreachable));
            // EmployeeHealthChecksState is a non-public property, so it is replaced by reflection
            // with a state service built on the failing Rpc.
            typeof(TComponent).GetProperty("EmployeeHealthChecksState", BindingFlags.Instance | BindingFlags.NonPublic)!
                .SetValue(component, ActivatorUtilities.CreateInstance<EmployeeHealthChecksSharedStateService>(services, rpc));

            // The non-public editor opener is invoked with check id 4 as a long; its result is not
            // awaited, and the toast wait below covers its completion.
            typeof(TComponent).GetMethod("OpenEmployeeHealthCheckEditor", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(component, [4L]);
            var toast = await StandInServer.ToastShownAsync(services);

            Assert.Equal(Zenrinia.Spa.Util.ToastMessageType.Error, toast.State.MessageType);
        }

        // As EmployeeCourseAssignDialog for two selected employees (notes left empty, one session of 3 h 30), then
        // EmployeeCoursesDialog of each, and EmployeeCourseEditDialog adding a session; the course deleted at last.
        [Fact]
        public async Task H14_employee_courses_assigned_to_two_employees_edited_and_deleted()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var course = await services.GetRequiredService<CoursesSharedStateService>().SaveEntityAsync(
                new Course2 { IdDomain = 1, IdCompaniesGroup = 1, Code = "FL", Name = "Forklift", Minutes = 210, ValidityYears = 5 });
            // The assign dialog model gets employees 1 and 2 and the list of courses to choose
            // from.
            var assign = new EmployeeCourseAssignDialogModel([1, 2], await services.GetRequiredService<CoursesSharedStateService>().GetEntitiesAsync())
            {
                IdSelectedCourse = course.Id, HasMultipleSessions = true,
                Sessions = [new EmployeeCourseSession2 { Id = -1, Minutes = 210, SessionDate = new DateTime(2026, 11, 2) }],
            };
            // The Ids are reset to 0 in place before sending, so the back end stores the sessions
            // as new rows; assign.Sessions holds the same objects and changes too.
            var sessionsSent = assign.Sessions.Select(o => { o.Id = 0; return o; }).ToArray();
            assign.CourseModel.CompletionDate = new DateTime(2026, 11, 2);

            // One course is created for each selected employee, from the dialog's course model and
            // the sent sessions.
            var created = await services.GetRequiredService<IEmployeeCourseRpc>().AssignEmployeeCourseAsync(assign.IdEmployees, assign.CourseModel, sessionsSent, null);
            var dialog = services.GetRequiredService<EmployeeCoursesDialogViewModel>();
            // Employee 2's dialog should list exactly one course, the one just assigned.
            dialog.Employee = await services.GetRequiredService<EmployeesSharedStateService>().GetEntityAsync(2);
            await dialog.InitAsync();
            var forEdit = dialog.GetItemForEdit(Assert.Single(dialog.Data.DataItems).Id);
            // GridCells gives the grid's cell texts for the row; the completion date should appear
            // in sortable ISO 8601 form.
            var cells = ActivitiesJobsTests.GridCells(new EmployeeCourseDataViewDescriptor(), Assert.Single(dialog.Data.DataItems));
            // The stored 210-minute session plus a new 60-minute one are saved together, as the
            // edit dialog sends them.
            var sessions = (await dialog.GetEmployeeCourseSessionsAsync(forEdit.Id)).Append(new EmployeeCourseSession2 { Minutes = 60, SessionDate = new DateTime(2026, 11, 9) });
            await services.GetRequiredService<EmployeeCoursesSharedStateService>().SaveEntityAsync(forEdit, sessions.ToArray());
            var keptSessions = await dialog.GetEmployeeCourseSessionsAsync(forEdit.Id);
            // Only employee 2's copy of the course is deleted.
            await services.GetRequiredService<EmployeeCoursesSharedStateService>().DeleteEntityAsync(forEdit.Id);

            Assert.Equal([1L, 2L], created.Select(o => o.IdEmployee).Order());
            Assert.Equal("Forklift", forEdit.Name);
            Assert.Contains("2026-11-02T00:00:00", cells);
            // Both sessions are kept after the save: sorted, 60 then 210.
            Assert.Equal([60, 210], keptSessions.Select(o => o.Minutes).Order());
            // Employee 2 has no courses left after the delete.
            Assert.Empty(await services.GetRequiredService<IEmployeeCourseRpc>().GetEmployeeCoursesAsync(2, false));
            // Employee 1's course is untouched, so each employee has their own course row.
            Assert.Single(await services.GetRequiredService<IEmployeeCourseRpc>().GetEmployeeCoursesAsync(1, false), o => o.Name == "Forklift");
        }

        // As EmployeeHealthChecksDialog's Add and EmployeeHealthCheckAssignDialog for two selected employees with a
        // limitation, notes left empty; the dialog of one lists the check and its attribute.
        [Fact]
        public async Task H15_employee_health_checks_assigned_to_two_employees()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var attribute = await services.GetRequiredService<SanitaryAttributesSharedStateService>().SaveEntityAsync(
                new SanitaryAttribute2 { IdDomain = 1, IdCompaniesGroup = 1, Name = "No lifting", AttributeType = SanitaryAttributeType.Limitation });

            var dialog = services.GetRequiredService<EmployeeHealthChecksDialogViewModel>();
            // The new check comes from the dialog before any employee is set, as its Add button
            // makes it.
            var healthCheck = dialog.GetNewItemForEdit();
            healthCheck.Date = new DateTime(2026, 11, 5);
            healthCheck.HasLimitations = true;

            // One attribute row pointing to the saved limitation is sent for both employees.
            await services.GetRequiredService<IEmployeeHealthCheckRpc>().AssignEmployeesHealthChecksAsync([1, 2], healthCheck,
                [new EmployeeHealthCheckAttribute2 { IdDomain = 1, IdSanitaryAttribute = attribute.Id }]);
            dialog.Employee = await services.GetRequiredService<EmployeesSharedStateService>().GetEntityAsync(2);
            await dialog.InitAsync();
            // Employee 2's dialog lists exactly one check, the assigned one.
            var check = Assert.Single(dialog.Data.DataItems);

            Assert.True(check.HasLimitations);
            // The check's attributes are read by the check's Id and should point only to the saved
            // limitation.
            Assert.Equal([attribute.Id], (await dialog.GetEmployeeHealthCheckAttributesAsync(check.Id)).Select(o => o.IdSanitaryAttribute));
            // Employee 1 also got exactly one check, so the assignment made a separate row for
            // each employee.
            Assert.Single(await services.GetRequiredService<EmployeeHealthChecksSharedStateService>().GetEntitiesAsync(1));
        }

        // As EmployeeDueDateEditDialog and EmployeeEventEditDialog opened from the dialogs of two employees.
        [Fact]
        public async Task H16_employee_due_dates_and_events_kept_per_employee()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var category = await services.GetRequiredService<EmployeeEventsCategoriesSharedStateService>().SaveEntityAsync(
                new EmployeeEventsCategory2 { IdDomain = 1, IdCompaniesGroup = 1, Name = "Praise" });
            // Both dialog models are resolved once and reused for every new item in the loop.
            var dueDates = services.GetRequiredService<EmployeeDueDatesDialogViewModel>();
            var events = services.GetRequiredService<EmployeeEventsDialogViewModel>();
            // For each of employees 1 and 2, one due date and one event with the same values are
            // saved.
            foreach (var idEmployee in new long[] { 1, 2 })
            {
                var dueDate = dueDates.GetNewItemForEdit();
                dueDate.IdEmployee = idEmployee;
                dueDate.Description = "Badge renewal";
                dueDate.ExpiryDate = new DateTime(2027, 1, 31);
                // The second argument of the save is passed as null.
                await services.GetRequiredService<DueDatesSharedStateService>().SaveEntityAsync(dueDate, null);
                var employeeEvent = events.GetNewItemForEdit();
                employeeEvent.IdEmployee = idEmployee;
                employeeEvent.IdEmployeeEventsCategory = category.Id;
                employeeEvent.EventDate = new DateTime(2026, 11, 10);
                employeeEvent.Description = "Thanks";
                await services.GetRequiredService<EmployeeEventsSharedStateService>().SaveEntityAsync(employeeEvent);
            }

            // The chained assignment points both dialogs at employee 2 before they load.
            dueDates.Employee = events.Employee = await services.GetRequiredService<EmployeesSharedStateService>().GetEntityAsync(2);
            await dueDates.InitAsync();
            await events.InitAsync();

            // Only one of the two "Badge renewal" due dates is listed, so the dialog shows only
            // its employee's items.
            Assert.Equal(["Badge renewal"], dueDates.Data.DataItems.Select(o => o.Description));
            // Likewise, the events dialog lists only employee 2's single event, with the saved
            // category.
            Assert.Equal([category.Id], events.Data.DataItems.Select(o => o.IdEmployeeEventsCategory));
        }

        // As EmployeeRisksAndDevicesEditDialog: the employee's risks and delivered devices kept; then the delivery
        // form of two selected employees asked (DevicesDeliveryReportDialog).
        [Fact]
        public async Task H17_risks_and_devices_kept_and_delivery_form_asked()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var risk = await services.GetRequiredService<WorkRisksSharedStateService>().SaveEntityAsync(new WorkRisk2 { IdDomain = 1, IdCompaniesGroup = 1, Name = "Dust" });
            var device = await services.GetRequiredService<ProtectionDevicesSharedStateService>().SaveEntityAsync(new ProtectionDevice2 { IdDomain = 1, IdCompaniesGroup = 1, Name = "Mask" });
            var workRiskRpc = services.GetRequiredService<IWorkRiskRpc>();
            var protectionDeviceRpc = services.GetRequiredService<IProtectionDeviceRpc>();

            // Employee 1 gets the dust risk, which is read back before it is replaced.
            await workRiskRpc.SaveEmployeeWorkRisksAsync(1, [new EmployeeWorkRisk2 { IdDomain = 1, IdEmployee = 1, IdWorkRisk = risk.Id }]);
            var kept = (await workRiskRpc.GetEmployeeWorkRisksAsync(1)).Select(o => o.IdWorkRisk).ToArray();
            // "Set from employee task" in Replace mode: the task's risks, as new rows, in place of the employee's.
            var noise = await services.GetRequiredService<WorkRisksSharedStateService>().SaveEntityAsync(new WorkRisk2 { IdDomain = 1, IdCompaniesGroup = 1, Name = "Noise" });
            // The save sends the whole list for the employee; afterwards only the noise risk
            // remains, so the earlier dust row is replaced, not added to.
            await workRiskRpc.SaveEmployeeWorkRisksAsync(1, [new EmployeeWorkRisk2 { IdDomain = 1, IdEmployee = 1, IdWorkRisk = noise.Id }]);
            await protectionDeviceRpc.SaveEmployeeProtectionDevicesAsync(1,
                [new EmployeeProtectionDevice2 { IdDomain = 1, IdEmployee = 1, IdProtectionDevice = device.Id, Delivered = new DateTime(2026, 11, 4) }]);
            var (reports, sent) = Reports(services);
            // A from-date with a null to-date should set only the lower limit in the request.
            await reports.PrintProtectionDevicesDeliveryReportAsync(1, [1, 2], new DateTime(2026, 11, 1), null);
            var request = sent.Last<PrintProtectionDevicesDeliveryReportRequest>();

            // The first read-back captured the dust risk before the replacement.
            Assert.Equal([risk.Id], kept);
            Assert.Equal([noise.Id], (await workRiskRpc.GetEmployeeWorkRisksAsync(1)).Select(o => o.IdWorkRisk));
            Assert.Equal([new DateTime(2026, 11, 4)], (await protectionDeviceRpc.GetEmployeeProtectionDevicesAsync(1)).Select(o => o.Delivered));
            // Employee 2 has no risks, so the saves for employee 1 touched no one else.
            Assert.Empty(await workRiskRpc.GetEmployeeWorkRisksAsync(2));
            Assert.Equal([1L, 2L], request.IdEmployees);
            // The null end date leaves LimitToDeliveryDate false; the given start date sets
            // LimitFromDeliveryDate true and is carried over unchanged.
            Assert.Equal((true, false, new DateTime(2026, 11, 1)), (request.LimitFromDeliveryDate, request.LimitToDeliveryDate, request.FromDeliveryDate.ToDateTime()));
        }

        // As PaymentBatchCreationDialog for two selected employees: a new batch, then two employees added to it.
        [Fact]
        public async Task H18_generate_payments_creates_a_batch_and_adds_to_it()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var state = services.GetRequiredService<PaymentBatchesSharedStateService>();

            // The new batch starts with items for employees 1 and 2 and no amounts.
            var batch = await state.SaveEntityAsync(new PaymentBatch { IdDomain = 1, IdCompany = 1, Description = "December", PaymentDate = new DateTime(2026, 12, 1) },
                [new PaymentBatchItem { IdDomain = 1, IdEmployee = 1 }, new PaymentBatchItem { IdDomain = 1, IdEmployee = 2 }]);
            var (target, items) = await state.GetEntityWithItemsAsync(batch.Id);
            var merged = items.ToList();
            // Only ids not already present are added: employee 2 is already an item, so only
            // employee 3 is appended, giving 1, 2, 3.
            merged.AddRange(new long[] { 2, 3 }.Where(id => merged.All(o => o.IdEmployee != id)).Select(id => new PaymentBatchItem { IdDomain = 1, IdEmployee = id }));
            // The batch is saved with the merged list, its existing items included, so nothing
            // already in it is dropped.
            await state.SaveEntityAsync(target, merged);

            var (_, stored) = await services.GetRequiredService<IPaymentBatchRpc>().GetPaymentBatchAsync(batch.Id);
            // Ordering makes the check independent of the order the back end returns items in; no
            // duplicate of employee 2 is stored.
            Assert.Equal([1L, 2L, 3L], stored.Select(o => o.IdEmployee).Order());
        }

        // As the employees grid's HR menu: the courses report of the two selected employees, its answer opened.
        [Fact]
        public async Task H19_employees_courses_print_asked_for_two_employees()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);

            var (reports, sent) = Reports(services);

            // Company 1 and the two selected employees; only the outgoing request is checked.
            await reports.PrintEmployeesCoursesReportAsync(1, [1, 2]);

            // The request carries the selected employee ids in the order given.
            Assert.Equal([1L, 2L], sent.Last<PrintEmployeesCoursesReportRequest>().IdEmployees);
        }
    }
}
