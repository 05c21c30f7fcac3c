/*
 * Drives the company-level screens, dialogs and RPC clients of a signed-in session against the
 * shared server fixture, then checks what is stored and what a reopened screen shows. Each test
 * opens its own DI scope and signs in, as an ordinary user or as the administrator, and then
 * resolves view models, shared-state services, validators and RPC clients from that scope. Dialogs
 * are built by Dialog<T>, which fills their [Inject] properties, and their private load and save
 * steps run through the reflection helpers at the bottom. List screens go through
 * ListScreenJob.RunAsync, and a few components are rendered with bUnit over the scope's services.
 * The seeded data is shared between tests, so several tests delete or restore what they change
 * before asserting.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.Data.Import.DataFileImport;
using Gallerio.Zenrinia.DomainModel.HR;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.Views.Components.Companies.EmployeesTags;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Model.Commons;
using Telerik.Blazor.Components;
using Bunit;
using Zenrinia.Spa.Metadata.Companies;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Rpc.Companies.EmployeeCategory;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Application.Authorizations;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Rpc.Companies.Company;
using Zenrinia.Spa.Rpc.Import.DataFileImport;
using Zenrinia.Spa.Views.Components.Companies.NotificationCenter;
using Zenrinia.Spa.Views.Components.Companies.PrintSettings;
using Zenrinia.Spa.Views.Components.Import.Attendance;
using Zenrinia.Spa.Model.Companies.NotificationCenter;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.Data.Companies;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Companies.Employee;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Model.Companies.Dialogs;
using Zenrinia.Spa.Model.Dialogs;
using Zenrinia.Spa.Rpc.Application.UserNotifications;
using Zenrinia.Spa.Rpc.Attendance.Totalizers;
using Zenrinia.Spa.Model.Attendance.Totalizers;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Rpc.Companies.EmployeeClockingTerminal;
using Zenrinia.Spa.Rpc.Export.CompaniesFileExport;
using Zenrinia.Spa.Views.Components.Application.UserMessages;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;
using Zenrinia.Spa.Views.Components.Companies.EmployeeFamilyMembers;
using Zenrinia.Spa.Views.Components.Companies.EmployeeHistories;
using Zenrinia.Spa.Views.Components.Companies.Employees.Dialogs.RemoveTags;
using Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy;
using Zenrinia.Spa.Views.Components.Export.Attendance;
using Zenrinia.Spa.Views.Components.Export.Attendance.EmployeesTimesPlanningExcelReport;
using Zenrinia.Spa.ViewModels.Attendance.HolidaysComponent;
using Zenrinia.Spa.Views.Components.Attendance.ClosingDates;
using Zenrinia.Spa.Views.Components.Attendance.Holidays;
using Zenrinia.Spa.Views.Components.Companies.CompanySettings;
using Zenrinia.Spa.Views.Components.Companies.ContractTypes;
using Zenrinia.Spa.Views.Components.Companies.CostCenters;
using Zenrinia.Spa.Views.Components.Companies.EmployeeCompetences;
using Zenrinia.Spa.Views.Components.Companies.EmployeeLevels;
using Zenrinia.Spa.Views.Components.Companies.Employees;
using Zenrinia.Spa.Views.Components.Companies.EmployeeTasks;
using Zenrinia.Spa.Views.Components.Companies.Qualifications;

namespace Zenrinia.Tests.Jobs
{
    // The jobs of a signed-in user on the seeded company "Demo Company" (id 1, companies group 1).
    [Collection(StandInServerCollection.Name)]
    public class CompanyJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        // A user who is not an administrator, with an assignment to the company.
        [Fact]
        public async Task Company_selection_lists_the_seeded_company_and_selects_it()
        {
            // Scoped services resolved from this scope, such as the shared states and the
            // application context, are separate instances from those of other tests' scopes.
            using var scope = server.Services.CreateScope();
            // Signing in comes before company selection here, as it does in every test that
            // selects a company itself.
            await server.SignInAsync(scope.ServiceProvider, "mario@demo", "mario");

            // The selection returns the chosen company, and it also sets the context values that
            // are read back below.
            var company = await server.SelectCompanyAsync(scope.ServiceProvider);

            Assert.Equal("Demo Company", company.Name);
            // The context provider comes from the same scope that made the selection, so it
            // reports the ids that selection set.
            Assert.Equal(1, scope.ServiceProvider.GetRequiredService<IApplicationContextProvider>().IdCompany);
            Assert.Equal(1, scope.ServiceProvider.GetRequiredService<IApplicationContextProvider>().IdCompaniesGroup);
        }

        // The tree picks a category; Duplicate saves a copy; a dismissed employee shows only with "show dismissed", its
        // cost centre by name.
        [Fact]
        public async Task C7_employees_screen_lists_filters_by_tree_duplicates_and_shows_dismissed()
        {
            // The employees grid is driven through its view model alone: it is filtered by
            // category, a copy is saved, and the copy is looked for with the dismissed filter off
            // and then on.
            using var scope = server.Services.CreateScope();
            // This returns the service provider that the rest of the test resolves from. Tests
            // that use it work on company 1 without selecting a company themselves.
            var services = await server.SignInAsAdminAsync(scope);
            var employees = services.GetRequiredService<EmployeesSharedStateService>();
            var screen = services.GetRequiredService<EmployeesGridComponentViewModel>();
            // The first load lists the four seeded employees in this order. Dismissed ones are
            // left out, because ShowDismissedEmployees has not been set yet.
            await screen.InitAsync();
            Assert.Equal(["Mario Rossi", "Giulia Bianchi", "Luca Verdi", "Sara Russo"], screen.Data.DataItems.Select(o => o.GetFullName()));

            // Category 12 stands for the node picked in the tree. The filter only takes effect
            // through the reload that follows, and the test reloads after every filter change.
            screen.ShowIdEmployeeCategoryOnly = 12;
            await screen.LoadDataFromStateAsync();
            Assert.Equal(["Luca Verdi", "Sara Russo"], screen.Data.DataItems.Select(o => o.GetFullName()));
            // Clearing the filter puts all categories back, so the copy and the dismissed check
            // below are not limited to category 12.
            screen.ShowIdEmployeeCategoryOnly = null;
            await screen.LoadDataFromStateAsync();

            // GetItemAsCopy(2) copies employee 2. The later assertion shows that the copy keeps
            // the first name and gets the badge "1002 (2)", and its Id is the one SaveEntityAsync
            // returns.
            var copy = screen.GetItemAsCopy(2);
            // A dismissal date of yesterday makes the copy a dismissed employee, which the default
            // grid hides.
            copy.DismissalDate = DateTime.Today.AddDays(-1);
            var saved = await employees.SaveEntityAsync(copy);
            await screen.LoadDataFromStateAsync();
            // With ShowDismissedEmployees still false, the saved copy is absent after the reload.
            Assert.DoesNotContain(screen.Data.DataItems, o => o.Id == saved.Id);
            screen.ShowDismissedEmployees = true;
            await screen.LoadDataFromStateAsync();
            // Assert.Single returns the row, so its fields can still be checked after the stored
            // copy has been deleted on the next line.
            var row = Assert.Single(screen.Data.DataItems, o => o.Id == saved.Id);
            // The copy is deleted before the assertions, so a failing assertion cannot leave an
            // extra employee in the shared data.
            await employees.DeleteEntityAsync(saved.Id);

            Assert.Equal(("Giulia", "1002 (2)"), (row.FirstName, row.Badge1));
            // GridCells renders the row's cells through the employee table descriptor. The cost
            // centre shows as the name "Administration" rather than as its id.
            Assert.Contains("Administration", ActivitiesJobsTests.GridCells(new EmployeeTableDescriptor(), row));
        }

        // Once the screen is closed, its grid's view model no longer follows the states it lists from.
        [Fact]
        public async Task C7_employees_screen_closed_no_longer_follows_the_states()
        {
            // Checks that a disposed grid view model stops raising DataChanged when the states
            // behind it change.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var screen = services.GetRequiredService<EmployeesGridComponentViewModel>();
            await screen.InitAsync();
            // The view model is disposed before the counter is attached, so any count recorded
            // afterwards can only come from a subscription that survived Dispose.
            screen.Dispose();
            var changes = 0;
            screen.DataChanged += () => { changes++; return Task.CompletedTask; };

            // Both states the grid draws on are reset. The count stays 0 only if the disposed view
            // model raised nothing for either reset.
            await services.GetRequiredService<ContractTypesSharedStateService>().ResetStateAsync();
            await services.GetRequiredService<EmployeesSharedStateService>().ResetStateAsync();

            Assert.Equal(0, changes);
        }

        // With the back end out of reach while the edit dialog loads the employee's terminals, the dialog stays closed and
        // the failure is shown as an error, so no save can clear the stored terminals.
        [Fact]
        public async Task C7_employee_edit_dialog_stays_closed_when_its_terminals_cannot_be_loaded()
        {
            // Covers the employee edit dialog when loading its terminals fails.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The first cached employee gives Show a real record to open.
            var employee = (await services.GetRequiredService<EmployeesSharedStateService>().GetEntitiesAsync()).First();
            // The helper swaps the terminal RPC for a client on an unreachable channel and shows
            // the dialog through the given action. It returns the type of the toast that was
            // raised and how many windows are still open.
            var (messageType, openWindows) = await StandInServer.ShowWithServiceUnreachableAsync<EmployeeEditDialog, IEmployeeClockingTerminalRpc>(services,
                () => new EmployeeClockingTerminalRpc(
                    new Zenrinia.Grpc.Services.Companies.EmployeeClockingTerminal.EmployeeClockingTerminalGrpcService.EmployeeClockingTerminalGrpcServiceClient(StandInServer.Unreachable)),
                o => o.Show(employee));

            // The toast type must be Error and no window may remain open. Together these mean the
            // dialog never reached an editable state.
            Assert.Equal(Zenrinia.Spa.Util.ToastMessageType.Error, messageType);
            Assert.Equal(0, openWindows);
        }

        /// <summary>
        /// A category saved through the shared state reaches the back end, and deleting it removes
        /// it from both the back end and the cache.
        /// </summary>
        [Fact]
        public async Task Saved_employee_category_is_stored_until_deleted()
        {
            // This test signs in and selects the company by hand instead of using
            // SignInAsAdminAsync, then takes the state and the RPC from the same scope.
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);
            var categoriesState = scope.ServiceProvider.GetRequiredService<EmployeeCategoriesSharedStateService>();
            var employeeCategoryRpc = scope.ServiceProvider.GetRequiredService<IEmployeeCategoryRpc>();

            // IdCompany 1 matches the company selected above. The returned entity carries the id
            // that the back end assigned.
            var saved = await categoriesState.SaveEntityAsync(new EmployeeCategory2 { IdCompany = 1, Name = "Warehouse", PayCode = "WRH" });
            // The RPC read bypasses the shared state, so this list shows what is actually stored.
            var stored = await employeeCategoryRpc.GetEmployeeCategoriesAsync(1);
            await categoriesState.DeleteEntityAsync(saved.Id);
            var afterDelete = await employeeCategoryRpc.GetEmployeeCategoriesAsync(1);

            Assert.Contains(stored, o => o.Id == saved.Id && o.Name == "Warehouse" && o.PayCode == "WRH");
            // After the delete, only the two seeded categories remain, and they come back in this
            // order.
            Assert.Equal(["Office", "Production"], afterDelete.Select(o => o.Name));
            // The cached list must also have dropped the deleted id, not just the back end.
            Assert.DoesNotContain(await categoriesState.GetEntitiesAsync(), o => o.Id == saved.Id);
        }

        // The licence service refuses: no module tab, no licence or API button; what needs no licence stays.
        [Fact]
        public async Task Refused_licence_hides_the_module_tabs()
        {
            // Signing in as administrator and selecting the company come first, because the
            // authorizations are computed for that session.
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await server.SelectCompanyAsync(scope.ServiceProvider);

            // GetAuthorizations returns tab pages and buttons as name-to-bool maps for the current
            // session.
            var menu = scope.ServiceProvider.GetRequiredService<IMainMenuAuthorizationsService>().GetAuthorizations();

            // Only tabs whose value is true are kept. Their keys must match this list in this
            // order, which leaves out the tabs that need a module licence.
            Assert.Equal(["activities", "accesses", "company", "timetables", "computations", "admin"],
                menu.TabPages.Where(o => o.Value).Select(o => o.Key));
            // Both buttons must be false. Indexing the dictionary throws if either key is missing.
            Assert.False(menu.Buttons["license"] || menu.Buttons["api-applications"]);
        }
    
        // The dialog loads the company from the companies cache; OK saves it with its settings.
        [Fact]
        public async Task C1_company_configuration_values_kept_on_reopening()
        {
            // Checks that company settings saved from the dialog are still there when the dialog
            // is opened again.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The dialog is only constructed with its injected services. Nothing renders it, so
            // its own load step is run explicitly on the next line.
            var dialog = Dialog<CompanySettingsEditDialog>(services);
            // SetupModelAsync is the dialog's private load step, called through reflection. It
            // must run before Model is read.
            await Run(dialog, "SetupModelAsync");
            var model = ModelOf<CompanySettingsEditDialogModel>(dialog);
            model.Company.Address = "Via Roma 12";
            model.Company.City = "Torino";
            // SaveCompanyDataAsync is the private save step. It writes the edited model's company
            // through the dialog's own services.
            await Run(dialog, "SaveCompanyDataAsync");

            // A new instance with a fresh load shows what was saved, instead of the model that was
            // edited.
            var reopened = Dialog<CompanySettingsEditDialog>(services);
            await Run(reopened, "SetupModelAsync");

            Assert.Equal(("Via Roma 12", "Torino"), (ModelOf<CompanySettingsEditDialogModel>(reopened).Company.Address,
                ModelOf<CompanySettingsEditDialogModel>(reopened).Company.City));
            // Single() also asserts that the companies cache holds exactly one company.
            Assert.Equal("Via Roma 12", (await services.GetRequiredService<CompaniesSharedStateService>().GetEntitiesAsync()).Single().Address);
        }

        // With the back end out of reach while the dialog loads the company's settings, the dialog stays closed and the
        // failure is shown as an error.
        [Fact]
        public async Task C1_company_configuration_stays_closed_when_its_settings_cannot_be_loaded()
        {
            // Same shape as the terminals case: the company RPC is replaced by an unreachable
            // client and the dialog is shown through Show().
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var (messageType, openWindows) = await StandInServer.ShowWithServiceUnreachableAsync<CompanySettingsEditDialog, ICompanyRpc>(services,
                () => new CompanyRpc(new Zenrinia.Grpc.Services.Companies.Company.CompanyGrpcService.CompanyGrpcServiceClient(StandInServer.Unreachable)),
                o => o.Show());

            // An Error toast and zero open windows mean the dialog did not open with missing
            // settings.
            Assert.Equal(Zenrinia.Spa.Util.ToastMessageType.Error, messageType);
            Assert.Equal(0, openWindows);
        }

        // The dialog loads the company and its notification settings; Save writes both.
        [Fact]
        public async Task C2_notification_centre_switches_and_recipients_kept()
        {
            // Checks that notification switches, per-user due date types, recipients and sending
            // times are kept across a reopen.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var dialog = Dialog<NotificationCenterDialog>(services);
            // LoadModelDataAsync is the dialog's private load, and it fills both the company and
            // its notification settings into Model.
            await Run(dialog, "LoadModelDataAsync");
            var model = ModelOf<NotificationCenterDialogModel>(dialog);
            // Assert.Single requires exactly one company user. Value!.Value unwraps that user's
            // nullable id, which then keys the per-user map.
            var idUser = Assert.Single(model.CompanyUsers).Value!.Value;
            model.Company.SendNotificationsToResponsibles = true;
            // The user's due date types are replaced by the single course-validity type.
            model.DueDateTypesToNotifyByIdUser[idUser] = [DueDateTypeForSearch.CourseValidityExpiry];
            model.AddNotificationRecipient("office@demo.example");
            model.AddSendingTime(new TimeSpan(9, 30, 0));
            // The two update calls come before the saves below, so the edited switches and lists
            // are in the company and settings objects that get sent.
            model.UpdateCompanySettings();
            model.UpdateNotificationSettings();
            await services.GetRequiredService<CompaniesSharedStateService>().SaveEntityAsync(model.Company);
            // The notification settings are stored for company 1 through the RPC, separately from
            // the company entity saved on the line above.
            await services.GetRequiredService<ICompanyRpc>().SaveCompanyNotificationSettingsAsync(1, model.NotificationSettings);

            var reopened = Dialog<NotificationCenterDialog>(services);
            await Run(reopened, "LoadModelDataAsync");
            model = ModelOf<NotificationCenterDialogModel>(reopened);

            Assert.True(model.Company.SendNotificationsToResponsibles);
            // Recipients are compared as their string values and must contain only the added one.
            Assert.Equal(["office@demo.example"], model.NotificationRecipients.Select(o => (string)o.Value));
            // Only the time of day of each sending time is compared, so the date part of the
            // stored value does not matter.
            Assert.Equal([new TimeSpan(9, 30, 0)], model.SendingTimes.Select(o => o.Value.TimeOfDay));
            Assert.Equal([DueDateTypeForSearch.CourseValidityExpiry], model.DueDateTypesToNotifyByIdUser[idUser]);
        }

        /// <summary>
        /// Checks that print settings and a newly picked logo are saved, and that the logo shows up
        /// as an image URI when the dialog is reopened.
        /// </summary>
        [Fact]
        public async Task C3_print_settings_kept_and_a_logo_uploaded()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var dialog = Dialog<PrintSettingsEditDialog>(services);
            await Run(dialog, "SetupModelAsync");
            var model = ModelOf<PrintSettingsEditDialogModel>(dialog);
            model.PrintSettings.CompanyLogoCentered = true;
            model.PrintSettings.CompanyTextHeader = "Demo Company - Milano";
            model.NewCompanyLogoImageFileName = "logo.png";
            // Any non-empty data serves as the upload here. The assertion only requires that a
            // logo URI exists after reopening.
            model.NewCompanyLogoImageData = [0x89, 0x50, 0x4E, 0x47];
            await Run(dialog, "SaveCompanyDataAsync");

            var reopened = Dialog<PrintSettingsEditDialog>(services);
            await Run(reopened, "SetupModelAsync");
            model = ModelOf<PrintSettingsEditDialogModel>(reopened);

            Assert.True(model.PrintSettings.CompanyLogoCentered);
            Assert.Equal("Demo Company - Milano", model.PrintSettings.CompanyTextHeader);
            // A non-empty URI on the reopened model shows that the uploaded logo was stored and is
            // offered for display.
            Assert.NotEmpty(model.CompanyLogoImageUri);
        }

        /// <summary>
        /// Checks that a logo which is picked and then removed before the save is never uploaded.
        /// </summary>
        [Fact]
        public async Task C3_print_settings_a_logo_picked_then_removed_is_not_uploaded()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var dialog = Dialog<PrintSettingsEditDialog>(services);
            await Run(dialog, "SetupModelAsync");
            var model = ModelOf<PrintSettingsEditDialogModel>(dialog);
            model.NewCompanyLogoImageFileName = "logo.png";
            model.NewCompanyLogoImageData = [0x89, 0x50, 0x4E, 0x47];
            // The remove handler is called directly, in place of a click on its button, after the
            // new logo's name and data have been set.
            dialog.OnRemoveCompanyLogoButtonClicked();
            await Run(dialog, "SaveCompanyDataAsync");

            var reopened = Dialog<PrintSettingsEditDialog>(services);
            await Run(reopened, "SetupModelAsync");

            // An empty URI after reopening means no logo was stored by that save.
            Assert.Empty(ModelOf<PrintSettingsEditDialogModel>(reopened).CompanyLogoImageUri);
        }

        /// <summary>
        /// Checks that the period locking date is kept, and that moving it earlier validates only
        /// when forced.
        /// </summary>
        [Fact]
        public async Task C4_period_locking_date_kept_and_an_earlier_date_needs_force()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var companies = services.GetRequiredService<CompaniesSharedStateService>();
            var validator = services.GetRequiredService<IValidator<ClosingDatesEditDialogModel>>();
            // The model is built from cached company 1, with a new closing date later than the
            // stored one. That date passes the validator as it is.
            var model = new ClosingDatesEditDialogModel(await companies.GetEntityAsync(1)) { NewAttendanceClosingDate = new DateTime(2026, 3, 31) };
            Assert.True(validator.Validate(model).IsValid);
            // ApplyChangesToCompany writes the model's date into the company object, and
            // GetCompany hands that object to the save.
            model.ApplyChangesToCompany();
            await companies.SaveEntityAsync(model.GetCompany());
            // The state is reset, so the value checked next comes through a reset state rather
            // than the instance that was just edited.
            await companies.ResetStateAsync();

            // The reopened model asks for a date one month earlier than the stored one.
            var reopened = new ClosingDatesEditDialogModel(await companies.GetEntityAsync(1)) { NewAttendanceClosingDate = new DateTime(2026, 2, 28) };

            Assert.Equal(new DateTime(2026, 3, 31), reopened.AttendanceClosingDate);
            // Without the force flag, the earlier date fails validation.
            Assert.False(validator.Validate(reopened).IsValid);
            reopened.ForceEarlierAttendanceClosingDate = true;
            // Setting ForceEarlierAttendanceClosingDate is all it takes to make the same earlier
            // date valid.
            Assert.True(validator.Validate(reopened).IsValid);
        }

        // A holiday as its dialog fills it: a description and a fixed date.
        private static void FillHoliday(Holiday2 holiday, string text) =>
            (holiday.Description, holiday.HolidayDate) = (text, new DateTime(2026, 8, text.Length));

        /// <summary>
        /// Runs the shared list-screen job on the company's own holidays and checks that the edited
        /// holiday is stored for company 1.
        /// </summary>
        [Fact]
        public async Task C5_company_holidays_list_screen()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);

            // The type arguments are the screen's view model, its state, its row view and its
            // entity. The job receives a fill action, the name selector and the edit dialog model
            // factory, which gets an empty list, and the open action puts the screen in
            // CompanyOnly mode.
            await ListScreenJob.RunAsync<HolidaysComponentViewModel, HolidaysSharedStateService, HolidayDataView, Holiday2>(services,
                FillHoliday, o => o.Description, o => new HolidayEditDialogModel(o, []), open: o => o.ShowHolidays = ShowHolidaysMode.CompanyOnly);

            // "First edited" is the description this job leaves on the record it edited. IdCompany
            // 1 confirms that the record belongs to the company itself.
            Assert.Contains(await services.GetRequiredService<HolidaysSharedStateService>().GetEntitiesAsync(),
                o => o.Description == "First edited" && o.IdCompany == 1);
        }

        // The companies group's holidays (company 0), not the company's own.
        [Fact]
        public async Task C6_companies_group_holidays_list_screen()
        {
            // The test checks that the group screen does not show a holiday of the company itself.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var state = services.GetRequiredService<HolidaysSharedStateService>();
            // A company-own holiday is saved first, so the group screen can be shown to leave it
            // out.
            var own = await state.SaveEntityAsync(new Holiday2 { IdCompany = 1, Description = "Company day", HolidayDate = new DateTime(2026, 9, 1) });

            // No open action is passed, so the screen keeps its initial mode, and the records the
            // job creates go to company 0.
            await ListScreenJob.RunAsync<HolidaysComponentViewModel, HolidaysSharedStateService, HolidayDataView, Holiday2>(services,
                FillHoliday, o => o.Description, o => new HolidayEditDialogModel(o, []));

            var screen = services.GetRequiredService<HolidaysComponentViewModel>();
            await screen.InitAsync();
            // The edited record is in the list with IdCompany 0, which makes it a group holiday
            // and not the company's.
            Assert.Equal(0, screen.Data.DataItems.Single(o => o.Description == "First edited").IdCompany);
            Assert.DoesNotContain(screen.Data.DataItems, o => o.Id == own.Id);
            // The company holiday is removed once the grid has been checked.
            await state.DeleteEntityAsync(own.Id);

            // The screen's grid, its columns built from the holidays' descriptor, has no employee category column.
            var grid = new GridBaseHelper();
            // The page is only constructed, in CompaniesGroupOnly mode, so its private column
            // handler can judge each column.
            var page = new HolidaysComponent { ShowHolidays = ShowHolidaysMode.CompaniesGroupOnly };
            // Each column the helper creates is passed to the page's private handler through
            // reflection. This is the hook the rendered grid would use to hide columns.
            grid.ColumnFromFieldCreated += o => Call(page, "HandleGridBaseColumnFromFieldCreated", o);
            // The descriptor is looked up by the screen's entity type, and Build() runs before its
            // Fields are read.
            var descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor(screen.EntityType);
            descriptor.Build();
            // None of the built columns may carry the title "Employee category" in this mode.
            Assert.DoesNotContain(grid.BuildColumnsFromMetadata<HolidayDataView>(descriptor.Fields), o => o.Title == "Employee category");
        }

        // Opened from the employee edit dialog for one employee; the edit dialog's saved member is added to its grid.
        [Fact]
        public async Task C8_employee_family_members_list_screen()
        {
            // Checks family members for a single employee: saving adds a member to the open grid,
            // and deleting removes it from an already loaded grid.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var state = services.GetRequiredService<EmployeeFamilyMembersSharedStateService>();
            var screen = services.GetRequiredService<EmployeeFamilyMembersDialogViewModel>();
            // Employee 1 is set before InitAsync, so the load is limited to that employee's
            // members.
            screen.Employee = await services.GetRequiredService<EmployeesSharedStateService>().GetEntityAsync(1);
            await screen.InitAsync();

            // The new item comes from the screen, so it belongs to the screen's employee. The
            // IdEmployee check further down relies on that.
            var member = screen.GetNewItemForEdit();
            (member.FirstName, member.LastName) = ("Elena", "Rossi");
            var saved = await state.SaveEntityAsync(member);
            // AddOrUpdateEmployeeFamilyMemberAsync plays the edit dialog's close: the saved member
            // goes into the grid without a reload.
            await screen.AddOrUpdateEmployeeFamilyMemberAsync(saved);
            Assert.Contains(screen.Data.DataItems, o => o.Id == saved.Id && o.FirstName == "Elena");
            var reopened = services.GetRequiredService<EmployeeFamilyMembersDialogViewModel>();
            reopened.Employee = screen.Employee;
            await reopened.InitAsync();
            // The reopened screen loads from state, and the member must be there under employee 1
            // with the given last name.
            Assert.Contains(reopened.Data.DataItems, o => o.Id == saved.Id && o.IdEmployee == 1 && o.LastName == "Rossi");

            await state.DeleteEntityAsync(saved.Id);
            // No reload runs after the delete, so this shows the reopened grid following the state
            // change.
            Assert.DoesNotContain(reopened.Data.DataItems, o => o.Id == saved.Id);
        }

        // The history rows are the back end's: the dialog asks them for the employee and titles them with it.
        [Fact]
        public async Task C9_employee_change_history_asked_for_one_employee()
        {
            // Checks that the history dialog asks the back end for one employee's rows and titles
            // itself after that employee.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var dialog = Dialog<EmployeeHistoriesDialog>(services);

            // The employee is passed as the private load's single argument, and the dialog then
            // fetches that employee's history.
            await Run(dialog, "LoadModelDataAsync", await services.GetRequiredService<EmployeesSharedStateService>().GetEntityAsync(3));

            // The title ends with the last name, the first name and the id in brackets.
            Assert.EndsWith(" - Verdi Luca [3]", ModelOf<EmployeeHistoriesDialogModel>(dialog).Title);
            // Only a non-null list is required, because the seeded back end may hold no rows for
            // this employee.
            Assert.NotNull(ModelOf<EmployeeHistoriesDialogModel>(dialog).EmployeeHistories);
        }

        // A history row of an employee still in service, with one time profile: no dismissal date, no second or third
        // time profile's valid-from date.
        [Fact]
        public async Task C9_employee_change_history_lists_a_row_of_an_employee_still_in_service()
        {
            // Checks that a history row with no dismissal date and only the first time profile
            // still loads.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // Timestamp.FromDateTime accepts only UTC DateTime values, so the kind is set
            // explicitly.
            var hired = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(new DateTime(2022, 5, 2, 0, 0, 0, DateTimeKind.Utc));
            // The DTO is written straight into the server's store. Dismissal and the second and
            // third valid-from dates stay unset, so they are the empty fields this row carries.
            server.Store.Store(new Zenrinia.Grpc.Model.Companies.EmployeeHistoryDto { IdEmployee = 4, LastName = "Russo", HiringDate = hired, TimeProfileValidFrom = hired, ChangedDateTime = hired });
            var dialog = Dialog<EmployeeHistoriesDialog>(services);

            await Run(dialog, "LoadModelDataAsync", await services.GetRequiredService<EmployeesSharedStateService>().GetEntityAsync(4));

            // Exactly one row comes back for employee 4, and it is the stored one.
            Assert.Equal("Russo", Assert.Single(ModelOf<EmployeeHistoriesDialogModel>(dialog).EmployeeHistories).LastName);
        }

        // The back end applies the bulk changes; the dialogs send them and mirror tags and category in the cache.
        [Fact]
        public async Task C10_bulk_edits_tags_settings_and_category_for_the_selected_employees()
        {
            // Checks the bulk tag, settings and category changes for employees 3 and 4.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var employeeRpc = services.GetRequiredService<IEmployeeRpc>();
            var employees = services.GetRequiredService<EmployeesSharedStateService>();
            long[] selected = [3, 4];

            // The tag is normalized the same way the employees' own tags are, so comparisons
            // further down match.
            var tag = EmployeeBase.NormalizeTagName("night");
            // The RPC changes the back end. The loop below makes the same change on the cached
            // employees, because the dialog reads tags from the cache.
            await employeeRpc.AlterEmployeesTagsAsync(selected, [tag], AlterTagOperation.AlterTagOpeartionAdd);
            foreach (var employee in (await employees.GetEntitiesAsync()).Where(o => selected.Contains(o.Id)))
                employee.AddEmployeeTags(tag);
            var removeTags = Dialog<RemoveEmployeesTagsDialog>(services);
            // The private load takes the selected ids and collects the tags those employees have.
            await Run(removeTags, "LoadDataModelAsync", selected.AsEnumerable());
            // The only tag offered for removal is the one just added.
            Assert.Equal([tag], ModelOf<RemoveEmployeesTagsDialogModel>(removeTags).Tags.Select(o => o.Label));

            // These three calls have no assertion. The test requires them to complete without
            // throwing, and the first one also takes the tag back off the back end.
            await employeeRpc.AlterEmployeesTagsAsync(selected, [tag], AlterTagOperation.AlterTagOpeartionRemove);
            await employeeRpc.AssignEmployeeSettingsAsync(1, selected, new EmployeeApplicableSettings { AssignTimeProfile = true, IdTimeProfile = 1 });
            await employeeRpc.AssignToEmployeeCategoryAsync(1, selected, 11);
        }

        // The employees' tag filter: a tag chosen before an employee is saved stays chosen, so choosing another adds to it.
        [Fact]
        public async Task Tags_filter_keeps_the_chosen_tag_when_an_employee_is_saved()
        {
            // A tag chosen in the filter stays chosen when an employee is saved afterwards, so a
            // second choice adds to the first.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var employees = services.GetRequiredService<EmployeesSharedStateService>();
            var (day, night) = (EmployeeBase.NormalizeTagName("day"), EmployeeBase.NormalizeTagName("night"));
            var (first, second) = (await employees.GetEntityAsync(3), await employees.GetEntityAsync(4));
            // The original tag values are kept, so that the finally block can put both employees
            // back as they were.
            var (firstTags, secondTags) = (first.Tags, second.Tags);
            var reported = new List<string[]>();
            try
            {
                // Employee 3 gets "day" and is saved, so the selector offers that tag when it
                // renders.
                first.AddEmployeeTags(day);
                await employees.SaveEntityAsync(first);
                // A bUnit context renders the selector. Loose JS interop returns defaults for JS
                // calls that have no setup.
                await using var browser = new BunitContext();
                browser.JSInterop.Mode = JSRuntimeMode.Loose;
                browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
                // Services the context does not register itself come from the signed-in scope,
                // including the same employees state.
                browser.Services.AddFallbackServiceProvider(services);
                // Each selection the component reports is copied into reported, so later changes
                // to the list cannot alter what was recorded.
                var selector = browser.Render<AsTagsFilterSelector>(o => o.Add(c => c.OnTagsSelectionChanged, tags => reported.Add(tags.ToArray())));
                var menu = selector.FindComponent<TelerikContextMenu<ContextMenuItemModel>>();
                async Task ChooseAsync(string tag)
                {
                    // The menu is opened on the renderer's dispatcher, and the item with the tag's
                    // text is clicked once it is there.
                    await menu.InvokeAsync(() => menu.Instance.ShowAsync(0, 0));
                    selector.FindAll(".k-menu-link").Single(o => o.TextContent.Trim() == tag).Click();
                }
                await ChooseAsync(day);
                second.AddEmployeeTags(night);
                // The second save runs through the selector's dispatcher, so the state change the
                // component reacts to happens on the render thread.
                await selector.InvokeAsync(() => employees.SaveEntityAsync(second));
                await ChooseAsync(night);
            }
            finally
            {
                (first.Tags, second.Tags) = (firstTags, secondTags);
                // Restoring the tags and saving both employees happens even when a step above
                // throws, so the shared data stays as seeded.
                await employees.SaveEntityAsync(first);
                await employees.SaveEntityAsync(second);
            }

            // The first choice reports only "day". The second reports "day" and "night", which
            // shows that "day" survived the save in between.
            Assert.Equal([[day], [day, night]], reported);
        }

        // Jobs licence (expenses closing date): driven behind the check.
        [Fact]
        public async Task C11_bulk_assign_absence_proof_totalizer_and_expenses_closing_date()
        {
            // Runs three bulk dialogs without rendering: absence proofs, assigned totalizers, and
            // the expenses closing date.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var proofs = Dialog<AbsenceProofsCreationDialog>(services);
            // The field is set to a boxed long, 1L. FieldInfo.SetValue needs the value to match
            // the field's type, and a plain 1 would box as an int.
            Set(proofs, "_idCompany", 1L);
            ((System.Collections.Generic.List<long>)Get(proofs, "_idEmployees")).AddRange([1, 2]);
            var model = ModelOf<AbsenceProofsCreationModel>(proofs);
            model.IdVoice = 1;
            model.DateStart = new DateTime(2026, 5, 4);
            // With a cause id and a start date set, the model passes its validator.
            Assert.True(services.GetRequiredService<IValidator<AbsenceProofsCreationModel>>().Validate(model).IsValid);
            // The private create step returns Task<bool>, and it must report true for the two
            // employees.
            Assert.True(await (Task<bool>)Call(proofs, "CreateAbsenceProofsForEmployeesAsync", false));

            var totalizer = Dialog<AssignedTotalizerEditDialog>(services);
            // Here _idEmployees is set as an array. This dialog's field takes long[], while the
            // proofs dialog's takes a list.
            Set(totalizer, "_idEmployees", new long[] { 1, 2 });
            // The cast keeps the null as one element of args. A bare null would make args itself
            // null, and the single-parameter method could not be invoked.
            await Run(totalizer, "LoadModelDataAsync", (long?)null);
            var totalizerModel = ModelOf<AssignedTotalizerEditDialogModel>(totalizer);
            totalizerModel.IdTotalizerDefinition = 1;
            totalizerModel.BeginDate = null;
            // An assignment without a begin date is refused.
            Assert.False(services.GetRequiredService<IValidator<AssignedTotalizerEditDialogModel>>().Validate(totalizerModel).IsValid);
            totalizerModel.BeginDate = new DateTime(2026, 1, 1);
            // AssignAsync returns one assigned totalizer for each selected employee, in the order
            // 1, 2.
            Assert.Equal([1L, 2L], (await (Task<IEnumerable<AssignedTotalizer2>>)Call(totalizer, "AssignAsync")).Select(o => o.IdEmployee));

            var closing = new SimpleClosingDateEditDialogModel();
            // An empty closing date model is invalid, and it becomes valid only once ClosingDate
            // is set.
            Assert.False(services.GetRequiredService<IValidator<SimpleClosingDateEditDialogModel>>().Validate(closing).IsValid);
            closing.ClosingDate = new DateTime(2026, 4, 30);
            Assert.True(services.GetRequiredService<IValidator<SimpleClosingDateEditDialogModel>>().Validate(closing).IsValid);
            // The date and the force flag from the model go to the RPC for employees 1 and 2 of
            // company 1.
            await services.GetRequiredService<IEmployeeRpc>().SetEmployeesExpensesLockingDateAsync(1, [1, 2], closing.ClosingDate!.Value, closing.ForcePreviousDate);
        }

        /// <summary>
        /// Checks that the message validator refuses an empty message and accepts one with a title
        /// and a body, then sends a message to employees 1 and 2.
        /// </summary>
        [Fact]
        public async Task C12_message_to_the_selected_employees_and_an_empty_one_refused()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var validator = services.GetRequiredService<IValidator<UserMessageEditDialogModel>>();
            // A new model with neither title nor body is invalid.
            Assert.False(validator.Validate(new UserMessageEditDialogModel()).IsValid);
            var model = new UserMessageEditDialogModel { Title = "Canteen", Body = "Closed on Friday" };
            Assert.True(validator.Validate(model).IsValid);

            // The notification is built from the validated model's title and body, as a user
            // message, for company 1 and employees 1 and 2.
            var sent = await services.GetRequiredService<IUserNotificationRpc>().CreateEmployeeUserNotificationAsync(
                new UserNotification { IdDomain = 1, Title = model.Title, Body = model.Body, NotificationType = UserNotificationType.UserMessage }, 1, [1, 2]);

            // A positive id shows that the back end stored the notification.
            Assert.True(sent.Id > 0);
            Assert.Equal("Closed on Friday", sent.Body);
        }

        // The files are the back end's: each dialog asks them for the selected employees and takes the ticket.
        [Fact]
        public async Task C13_employee_times_excel_template_and_planning_report_asked()
        {
            // Both Excel dialogs are given employees 1 and 2. The report also gets a one-month
            // range.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var template = Dialog<EmployeesTimesPlanningExcelCreateDialog>(services);
            // The template dialog takes its employees from a private array field.
            Set(template, "_idEmployees", new long[] { 1, 2 });
            var report = Dialog<EmployeesTimesPlanningExcelReportDialog>(services);
            var reportModel = ModelOf<EmployeesTimesPlanningExcelReportDialogModel>(report);
            reportModel.IdEmployees = [1, 2];
            reportModel.FromDate = new DateTime(2026, 6, 1);
            reportModel.ToDate = new DateTime(2026, 6, 30);

            // Each private generate step returns Task<string>. A non-null string means the back
            // end answered with a file reference.
            Assert.NotNull(await (Task<string>)Call(template, "GenerateExcelFileAsync"));
            Assert.NotNull(await (Task<string>)Call(report, "GenerateExcelFileAsync"));
        }

        // Paste sets the pasted rows' responsible; the hierarchy is read again from the server.
        [Fact]
        public async Task C14_employees_hierarchy_responsibles_kept_and_export_asked()
        {
            // Checks that responsibles saved from the hierarchy screen are read back after a state
            // reset.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var screen = services.GetRequiredService<EmployeesHierarchyComponentViewModel>();
            // Init runs before InitAsync, which is the order both loads here use.
            screen.Init();
            await screen.InitAsync();
            // Employees 3 and 4 are put under employee 1.
            foreach (var row in screen.Data.EmployeesItems.Where(o => o.Id is 3 or 4))
            {
                row.IdEmployeeResponsible = 1;
                // ApplyChanges moves the edited responsible onto the source employee before that
                // employee is saved.
                row.ApplyChanges();
                await screen.SaveEmployeeAsync(row.GetSourceEmployee());
            }

            // Resetting the employees state makes the reopened screen load the hierarchy again,
            // not reuse the rows just edited.
            await services.GetRequiredService<EmployeesSharedStateService>().ResetStateAsync();
            var reopened = services.GetRequiredService<EmployeesHierarchyComponentViewModel>();
            reopened.Init();
            await reopened.InitAsync();

            // Both employees come back with responsible 1.
            Assert.Equal([1L, 1L], reopened.Data.EmployeesItems.Where(o => o.Id is 3 or 4).Select(o => o.IdEmployeeResponsible));
            // With 3 already under 1, the check of [1] with 3 must return false.
            Assert.False(reopened.ValidateAssignEmployeesToResponsible([1], 3));
            // The export receives the reopened screen's current hierarchy with all three flags
            // false. It only has to complete.
            await services.GetRequiredService<ICompaniesFileExportRpc>().CreateEmployeesHierarchyExcelFileAsync(1, false, false, false, reopened.CurrentHierarchy);
        }

        // The code from the record's text, as a user types one of a few letters.
        private static string CodeOf(string text) => text[..3].ToUpperInvariant();

        /// <summary>
        /// Runs the list-screen job for qualifications.
        /// </summary>
        [Fact]
        public async Task C15_qualifications_list_screen()
        {
            using var scope = server.Services.CreateScope();
            // The code is the text's first three letters in upper case, so "First edited" gives
            // "FIR". A text shorter than three characters would make the range throw.
            await ListScreenJob.RunAsync<QualificationsComponentViewModel, QualificationsSharedStateService, QualificationDataView, Qualification2>(
                await server.SignInAsAdminAsync(scope), (o, text) => (o.Code, o.Name) = (CodeOf(text), text), o => o.Name,
                o => new QualificationEditDialogModel(o));
        }

        /// <summary>
        /// Runs the list-screen job for employee levels, with the code and name filled like the
        /// qualifications.
        /// </summary>
        [Fact]
        public async Task C16_levels_list_screen()
        {
            using var scope = server.Services.CreateScope();
            await ListScreenJob.RunAsync<EmployeeLevelsComponentViewModel, EmployeeLevelsSharedStateService, EmployeeLevelDataView, EmployeeLevel2>(
                await server.SignInAsAdminAsync(scope), (o, text) => (o.Code, o.Name) = (CodeOf(text), text), o => o.Name,
                o => new EmployeeLevelEditDialogModel(o));
        }

        /// <summary>
        /// Runs the list-screen job for cost centres, with the code and name filled the same way.
        /// </summary>
        [Fact]
        public async Task C17_cost_centres_list_screen()
        {
            using var scope = server.Services.CreateScope();
            await ListScreenJob.RunAsync<CostCentersComponentViewModel, CostCentersSharedStateService, CostCenterDataView, CostCenter2>(
                await server.SignInAsAdminAsync(scope), (o, text) => (o.Code, o.Name) = (CodeOf(text), text), o => o.Name,
                o => new CostCenterEditDialogModel(o));
        }

        /// <summary>
        /// Checks that the contract types list screen keeps the contractual hours.
        /// </summary>
        [Fact]
        public async Task C18_contract_types_list_screen_keeps_the_hours()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            // The hours are stored in minutes: 38 * 60 + 30 = 2310, so 38 hours and 30 minutes.
            await ListScreenJob.RunAsync<ContractTypesComponentViewModel, ContractTypesSharedStateService, ContractTypeDataView, ContractType2>(
                services, (o, text) => (o.Name, o.ContractualHoursAsMinutes) = (text, 38 * 60 + 30), o => o.Name,
                o => new ContractTypeEditDialogModel(o));

            // The record the job edited still holds 2310 minutes.
            Assert.Equal(2310, (await services.GetRequiredService<ContractTypesSharedStateService>().GetEntitiesAsync())
                .Single(o => o.Name == "First edited").ContractualHoursAsMinutes);
        }

        // OK on a new cost centre: the close callback gets the stored one, with the id it was given.
        [Fact]
        public async Task C17_cost_centre_dialog_passes_the_saved_cost_centre_to_its_callback()
        {
            // The new cost centre comes from the screen's view model, so it starts as that
            // screen's new item would.
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var entity = services.GetRequiredService<CostCentersComponentViewModel>().GetNewItemForEdit();
            (entity.Code, entity.Name) = ("WHS", "Warehouse");
            // The dialog is shown with the entity and the callback that ConfirmNewAsync captures,
            // and OK is clicked.
            var closed = await ConfirmNewAsync<CostCenterEditDialog, CostCenterEditDialogModel, CostCenter2>(services,
                (dialog, callback) => dialog.Show(entity, callback));

            // The entity passed to the callback has an id that is found among the stored cost
            // centres.
            Assert.Contains(await services.GetRequiredService<CostCentersSharedStateService>().GetEntitiesAsync(), o => o.Id == closed.Id && o.Name == "Warehouse");
        }

        // OK on a new contract type: the close callback gets the stored one, with the id it was given.
        [Fact]
        public async Task C18_contract_type_dialog_passes_the_saved_contract_type_to_its_callback()
        {
            // Same as the cost-centre case, with a new contract type set to 20 hours as 1200
            // minutes.
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var entity = services.GetRequiredService<ContractTypesComponentViewModel>().GetNewItemForEdit();
            (entity.Name, entity.ContractualHoursAsMinutes) = ("Seasonal", 20 * 60);
            var closed = await ConfirmNewAsync<ContractTypeEditDialog, ContractTypeEditDialogModel, ContractType2>(services,
                (dialog, callback) => dialog.Show(entity, callback));

            // The callback's entity is stored under its id with the name "Seasonal".
            Assert.Contains(await services.GetRequiredService<ContractTypesSharedStateService>().GetEntitiesAsync(), o => o.Id == closed.Id && o.Name == "Seasonal");
        }

        // The dialog shown with a close callback on its page, OK clicked; what the callback got.
        internal static async Task<TEntity> ConfirmNewAsync<TDialog, TModel, TEntity>(IServiceProvider services,
            Action<TDialog, Action<DialogClosedResult, TEntity>> show) where TDialog : IComponent where TEntity : class
        {
            // The bUnit context uses loose JS interop and falls back to the signed-in scope's
            // services, like the tag filter test.
            await using var browser = new BunitContext();
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            browser.Services.AddFallbackServiceProvider(services);
            // The model's validator is registered from the scope, so the dialog's form validates
            // with the same validator the application uses.
            browser.Services.AddTransient(_ => services.GetRequiredService<IValidator<TModel>>());
            // DialogHost<TDialog> renders the dialog, and its static Dialog property gives the
            // instance that show acts on.
            var page = browser.Render<DialogHost<TDialog>>();
            TEntity closed = null;
            // Show runs on the page's dispatcher. The callback only stores the entity it receives.
            await page.InvokeAsync(() => show(DialogHost<TDialog>.Dialog, (result, o) => closed = o));
            // The OK button is the first window button whose trimmed text equals the localized OK
            // string.
            await page.InvokeAsync(() => page.FindAll(".k-window button").First(o => o.TextContent.Trim() == Zenrinia.Spa.Resources.AppStrings.Commons_OK).Click());
            // The save goes over the network: waited for without holding the page's dispatcher.
            for (var i = 0; i < 250 && closed == null; i++)
                await Task.Delay(20);
            // The wait loop allows up to 250 polls of 20 ms, about 5 seconds. If the callback has
            // not run by then, this assertion fails.
            Assert.NotNull(closed);
            return closed;
        }

        /// <summary>
        /// Checks that a task's work risks and protection devices survive the list-screen job.
        /// </summary>
        [Fact]
        public async Task C19_employee_tasks_list_screen_keeps_risks_and_devices()
        {
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            await ListScreenJob.RunAsync<EmployeeTasksComponentViewModel, EmployeeTasksSharedStateService, EmployeeTaskDataView, EmployeeTask2>(
                services, (o, text) =>
                {
                    (o.Code, o.Name) = (CodeOf(text), text);
                    // Risks 2 and 5 and device 3 are set each time the job fills a record.
                    o.SetWorkRisks([2, 5]);
                    o.SetProtectionDevices([3]);
                }, o => o.Name, o => new EmployeeTaskEditDialogModel(o));

            var task = (await services.GetRequiredService<EmployeeTasksSharedStateService>().GetEntitiesAsync()).Single(o => o.Name == "First edited");
            // The edited task reads back risks [2, 5] and devices [3], in that order.
            Assert.Equal([2L, 5L], task.GetWorkRisks());
            Assert.Equal([3L], task.GetProtectionDevices());
        }

        /// <summary>
        /// Runs the list-screen job for competences, with the code and name filled like the other
        /// coded lists.
        /// </summary>
        [Fact]
        public async Task C20_competences_list_screen()
        {
            using var scope = server.Services.CreateScope();
            await ListScreenJob.RunAsync<EmployeeCompetencesComponentViewModel, EmployeeCompetencesSharedStateService, EmployeeCompetenceDataView, EmployeeCompetence2>(
                await server.SignInAsAdminAsync(scope), (o, text) => (o.Code, o.Name) = (CodeOf(text), text), o => o.Name,
                o => new EmployeeCompetenceEditDialogModel(o));
        }

        // The dialog sends the chosen file's bytes with the kind; its file select takes only the kind's extension.
        [Fact]
        public async Task C21_import_sends_the_chosen_file_and_refuses_a_wrong_type()
        {
            // Checks each import kind: the file select accepts only that kind's extension, and a
            // file of that kind reaches the import RPC.
            using var scope = server.Services.CreateScope();
            var services = await server.SignInAsAdminAsync(scope);
            var dialog = Dialog<AttendanceDataImportDialog>(services);
            // The private field and property are taken once, then set and read for each kind
            // below.
            var importType = typeof(AttendanceDataImportDialog).GetField("_importType", BindingFlags.Instance | BindingFlags.NonPublic)!;
            var allowed = typeof(AttendanceDataImportDialog).GetProperty("AllowedExtensions", BindingFlags.Instance | BindingFlags.NonPublic)!;

            // The two XML kinds share the extension; only the Excel planning kind takes .xlsx.
            foreach (var (kind, extension) in new[] { (DataFileImportType.EmployeesTimesPlanningExcel, ".xlsx"),
                         (DataFileImportType.IllnessCertificates, ".xml"), (DataFileImportType.UnitifiedXmlData, ".xml") })
            {
                importType.SetValue(dialog, kind);
                // Exactly one extension is allowed for each kind.
                Assert.Equal([extension], (System.Collections.Generic.List<string>)allowed.GetValue(dialog));
                // The same small UTF-8 payload is sent for each kind, and the RPC must return a
                // result.
                var result = await services.GetRequiredService<IDataFileImportRpc>().ImportDataFileAsync(1, "<data/>"u8.ToArray(), kind);
                Assert.NotNull(result);
            }
        }

        // A dialog as the renderer makes it: its [Inject] properties from the page's services.
        internal static T Dialog<T>(IServiceProvider services) where T : new()
        {
            // No render or lifecycle method runs, so each test calls the dialog's load step
            // itself.
            var dialog = new T();
            // Public and non-public properties are searched, and only those marked [Inject] are
            // filled. GetRequiredService throws if a service is not registered in the scope.
            foreach (var property in typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                         .Where(o => o.GetCustomAttribute<InjectAttribute>() != null))
                property.SetValue(dialog, services.GetRequiredService(property.PropertyType));
            return dialog;
        }

        // The dialog's own step (its private load or save), and its model.
        private static object Call(object dialog, string method, params object[] args) =>
            dialog.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(dialog, args);

        /// <summary>
        /// Call finds a non-public instance method by name and invokes it with args. Run casts the
        /// result to Task, so it fits only the async steps.
        /// </summary>
        private static Task Run(object dialog, string method, params object[] args) => (Task)Call(dialog, method, args);

        /// <summary>
        /// Reads a private instance field by name. A missing name fails on the null-forgiving
        /// lookup.
        /// </summary>
        private static object Get(object dialog, string field) =>
            dialog.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(dialog);

        /// <summary>
        /// Writes a private instance field. The value has to match the field's type, which is why
        /// the callers pass 1L or arrays.
        /// </summary>
        private static void Set(object dialog, string field, object value) =>
            dialog.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(dialog, value);

        /// <summary>
        /// Model is looked up as public or non-public and cast to the type the test names.
        /// </summary>
        private static TModel ModelOf<TModel>(object dialog) =>
            (TModel)dialog.GetType().GetProperty("Model", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.GetValue(dialog);
    }
}
