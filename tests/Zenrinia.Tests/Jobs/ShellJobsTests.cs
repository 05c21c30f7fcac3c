/*
 * Runs the jobs of the app shell against a shared StandInServer, with each test's DI scope acting
 * as one browser page. Sign-in and company selection go through the server's helpers, and each
 * test then reads the scope's state services and RPC clients as the matching UI would. Scopes
 * share what outlives them: the server's stored data and the static GrpcClientFactory.JwtToken.
 * Because of that, the tests sit in one xUnit collection so they never run in parallel. Most tests
 * capture results first and assert at the end.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using FluentValidation;
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Commons.Util;
using Zenrinia.Commons.Util.CalculatorUtil;
using Zenrinia.Spa.Facade.Notifications;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Rpc.Application.UserNotifications;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Layout.MainPages;
using Zenrinia.Spa.Views.Components.Layout.TabPages;

namespace Zenrinia.Tests.Jobs
{
    // The jobs of the application shell: signing in and out, the session, the workspace and the header's user items.
    [Collection(StandInServerCollection.Name)]
    public class ShellJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        [Fact]
        public async Task S1_sign_in_reaches_the_app_wrong_password_and_empty_user_name_refused()
        {
            using var scope = server.Services.CreateScope();
            var services = scope.ServiceProvider;
            var validator = services.GetRequiredService<IValidator<UserLoginModel>>();

            // The wrong password is tried first, in the same scope as the later good sign-in, so
            // the refusal is seen on a fresh state before anything overwrites it.
            var refused = await server.SignInAsync(services, "admin@demo", "not-the-password");
            var refusedMessage = refused.ErrorMessage;
            // Read straight after the refusal: the same LoggedInUserStateService is updated by the
            // next sign-in, so reading it later would show the admin user.
            var userAfterRefusal = services.GetRequiredService<LoggedInUserStateService>().State.CurrentUser;
            var authState = await server.SignInAsync(services, "admin@demo", "admin");
            var user = services.GetRequiredService<LoggedInUserStateService>().State.CurrentUser;

            Assert.Equal(AppStrings.Error_AuthenticationError, refusedMessage);
            Assert.Null(userAfterRefusal);
            Assert.True(authState.State.IsAuthenticated);
            // The token in the returned state must also be stored in the static
            // GrpcClientFactory.JwtToken, which every scope sees.
            Assert.Equal(authState.State.Token, GrpcClientFactory.JwtToken);
            Assert.Equal("admin", user.Name);
            // Checked through the validator alone, with no RPC: the empty user name is refused at
            // the model level even though the password is right.
            Assert.False((await validator.ValidateAsync(new UserLoginModel { UserName = "", Password = "admin" })).IsValid);
        }

        // As the login page with a user who must change the password: the change dialog (its validator, then the
        // renewal with the entered credentials), then the next sign-in.
        [Fact]
        public async Task S2_forced_password_change_accepted_at_the_next_sign_in_and_mismatch_refused()
        {
            using var scope = server.Services.CreateScope();
            var services = scope.ServiceProvider;
            var validator = services.GetRequiredService<IValidator<UserChangePasswordModel>>();
            // The flag is read from the first sign-in with the original password, which is what
            // makes the login page open the change dialog.
            var forced = (await server.SignInAsync(services, "anna@demo", "anna")).State.ChangePasswordRequired;
            // Differs from the valid model only in ConfirmPassword, so its refusal later shows the
            // validator compares the two new-password fields.
            var mismatch = new UserChangePasswordModel("anna") { NewPassword = "anna-2", ConfirmPassword = "anna-3" };
            var model = new UserChangePasswordModel("anna") { NewPassword = "anna-2", ConfirmPassword = "anna-2" };

            Assert.True((await validator.ValidateAsync(model)).IsValid);
            // The renewal is sent with the model's OldPassword and NewPassword, as the dialog does
            // once its validator passes.
            var renewed = await services.GetRequiredService<IAppRpc>().RenewUserPasswordAsync("anna@demo", model.OldPassword, model.NewPassword);
            // The old password must now be refused; the sign-in after it uses the new password and
            // must no longer ask for a change.
            var oldRefused = !(await server.SignInAsync(services, "anna@demo", "anna")).State.IsAuthenticated;
            var next = (await server.SignInAsync(services, "anna@demo", "anna-2")).State;

            Assert.True(forced);
            Assert.False((await validator.ValidateAsync(mismatch)).IsValid);
            Assert.True(renewed.Success);
            Assert.True(oldRefused);
            Assert.True(next.IsAuthenticated);
            Assert.False(next.ChangePasswordRequired);
        }

        // As Program does at start, in a new page of the same browser.
        [Fact]
        public async Task S3_saved_session_is_resumed_at_the_next_start()
        {
            // The first page is disposed before the next is created, so the resume below can only
            // use what outlives that scope.
            using (var firstPage = server.Services.CreateScope())
            {
                await server.SignInAsync(firstPage.ServiceProvider, "mario@demo", "mario");
                await server.SelectCompanyAsync(firstPage.ServiceProvider);
            }

            // Clearing the static token stops the resume from succeeding on the first page's
            // token; it has to come from the saved session.
            GrpcClientFactory.JwtToken = null;
            using var nextPage = server.Services.CreateScope();
            var resumed = await nextPage.ServiceProvider.GetRequiredService<AuthStateFacadeService>().TryRecoverUserSessionAsync();
            var appContext = nextPage.ServiceProvider.GetRequiredService<IApplicationContextProvider>();

            Assert.True(resumed);
            Assert.Equal("mario", appContext.User.Name);
            // Company 1 is the company SelectCompanyAsync chose on the first page, so the saved
            // session carries the company as well as the user.
            Assert.Equal(1, appContext.IdCompany);
        }

        // As the header menu's sign-out: the token is gone, the server refuses it, "/" is not authorised.
        [Fact]
        public async Task S4_sign_out_drops_the_token()
        {
            using var scope = server.Services.CreateScope();
            var authState = await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");

            // After logout, a call that needs a signed-in user must fail with Unauthenticated
            // rather than return the user.
            await scope.ServiceProvider.GetRequiredService<AuthStateFacadeService>().LogoutAsync();
            var refused = await Assert.ThrowsAsync<RpcException>(() => scope.ServiceProvider.GetRequiredService<IUserRpc>().GetCurrentUserAsync());

            // authState was captured at sign-in and now reports not authenticated, so the sign-in
            // result follows the logout.
            Assert.False(authState.State.IsAuthenticated);
            Assert.False(await IndexIsAuthorisedAsync(scope.ServiceProvider));
            Assert.Equal(StatusCode.Unauthenticated, refused.StatusCode);
        }

        // As App's AuthorizeRouteView on "/" in a browser with no saved session: not authorised (the login page follows).
        [Fact]
        public async Task S5_no_session_is_not_authorised_for_the_app()
        {
            using var scope = server.Services.CreateScope();
            // Clearing local storage removes any session saved by earlier tests in the collection,
            // so there is nothing to resume.
            await scope.ServiceProvider.GetRequiredService<ILocalStorageService>().ClearAsync();

            var resumed = await scope.ServiceProvider.GetRequiredService<AuthStateFacadeService>().TryRecoverUserSessionAsync();

            Assert.False(resumed);
            Assert.False(await IndexIsAuthorisedAsync(scope.ServiceProvider));
            // Signing in within the same scope turns the same check to authorised, so the result
            // follows the live authentication state.
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            Assert.True(await IndexIsAuthorisedAsync(scope.ServiceProvider));
        }

        // As MainPagesComponent: the dashboard first, then the pages of ribbon buttons (users, companies, users again).
        [Fact]
        public void S6_workspace_tabs_open_switch_close_and_the_dashboard_stays()
        {
            // No server is needed here: the catalogue and the tab controller are built directly
            // and work in memory.
            var catalogue = new TabPagesCatalogue();
            var tabs = new TabPagesController();

            // The dashboard metadata is built by hand; only its id and selection are checked, so
            // typeof(object) serves as its component type. IsClosable false is what keeps it
            // through CloseAll.
            tabs.CreateOrShowTabComponent(new TabComponentMetadata("dashboard", MainStrings.TabPage_Dashboard, typeof(object)) { IsClosable = false });
            // "users" is requested twice; the second request selects the open tab instead of
            // adding one, so opened holds three ids and users is selected.
            foreach (var id in new[] { "users", "companies", "users" })
                tabs.CreateOrShowTabComponent(catalogue.GetComponentMetadata(id));
            var opened = tabs.Pages.Select(o => o.TabComponentId).ToArray();
            var usersSelected = tabs.IsTabPageSelected("users");
            // Closing the selected tab removes it and keeps the order of the rest: dashboard,
            // companies.
            tabs.CloseTabPage("users");
            var afterClose = tabs.Pages.Select(o => o.TabComponentId).ToArray();
            // CloseAll drops every closable tab, leaving only the dashboard, which then becomes
            // the selected tab.
            tabs.CloseAll();

            Assert.Equal(["dashboard", "users", "companies"], opened);
            Assert.True(usersSelected);
            Assert.Equal(["dashboard", "companies"], afterClose);
            Assert.Equal(["dashboard"], tabs.Pages.Select(o => o.TabComponentId));
            Assert.True(tabs.IsTabPageSelected("dashboard"));
        }

        // Closing a tab that is not the current one leaves the current tab selected.
        [Fact]
        public void S6_closing_a_background_tab_keeps_the_current_tab()
        {
            var catalogue = new TabPagesCatalogue();
            var tabs = new TabPagesController();
            tabs.CreateOrShowTabComponent(new TabComponentMetadata("dashboard", MainStrings.TabPage_Dashboard, typeof(object)) { IsClosable = false });
            foreach (var id in new[] { "users", "companies" })
                tabs.CreateOrShowTabComponent(catalogue.GetComponentMetadata(id));

            // Companies was opened last and is the current tab, so users is closed from the
            // background.
            tabs.CloseTabPage("users");

            Assert.True(tabs.IsTabPageSelected("companies"));
        }

        // As the footer and the screens read it after the company selection dialog.
        [Fact]
        public async Task S7_selected_company_is_followed_by_footer_and_screens()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "mario@demo", "mario");

            var company = await server.SelectCompanyAsync(scope.ServiceProvider);
            var idCurrentCompany = scope.ServiceProvider.GetRequiredService<LoggedInUserStateService>().State.IdCurrentCompany;
            // idCurrentCompany!.Value throws InvalidOperationException if the selection left no
            // current company id.
            var footerCompany = await scope.ServiceProvider.GetRequiredService<CompaniesSharedStateService>().GetEntityAsync(idCurrentCompany!.Value, false);
            // No company is passed, yet all four employees must carry the selected company's id,
            // so the list follows the current company.
            var employees = await scope.ServiceProvider.GetRequiredService<EmployeesSharedStateService>().GetEntitiesAsync();

            Assert.Equal("Demo Company", footerCompany.Name);
            Assert.Equal(company.Id, scope.ServiceProvider.GetRequiredService<IApplicationContextProvider>().IdCompany);
            Assert.Equal(4, employees.Count);
            Assert.All(employees, o => Assert.Equal(company.Id, o.IdCompany));
        }

        // As Index after sign-in and UpdateNotificationDialog on close (shown date saved); then a reload.
        [Fact]
        public async Task S8_update_notices_are_shown_once()
        {
            using (var firstPage = server.Services.CreateScope())
            {
                await server.SignInAsync(firstPage.ServiceProvider, "admin@demo", "admin");
                // After sign-in the first page gets the update notices waiting for this user.
                var notices = (await firstPage.ServiceProvider.GetRequiredService<IUserNotificationsFacade>().GetAppUserNotificationsInfoAsync(1))
                    .UpdateNotificationsToShow;
                // Order() sorts the titles so the check does not depend on the order the server
                // returns them in.
                Assert.Equal(["Update 1.1", "Update 1.2"], notices.Select(o => o.Notification.Title).Order());
                foreach (var notice in notices)
                {
                    // Setting Shown and saving the recipient through the RPC is what the dialog
                    // does on close; the next page's query must then leave these notices out.
                    notice.Recipient.Shown = UtilDateTime.Now;
                    await firstPage.ServiceProvider.GetRequiredService<IUserNotificationRpc>().SaveUserNotificationRecipientAsync(notice.Recipient);
                }
            }

            using var nextPage = server.Services.CreateScope();
            await server.SignInAsync(nextPage.ServiceProvider, "admin@demo", "admin");

            Assert.Empty((await nextPage.ServiceProvider.GetRequiredService<IUserNotificationsFacade>().GetAppUserNotificationsInfoAsync(1))
                .UpdateNotificationsToShow);
        }

        // As the calculator dialog's buttons, in hours and minutes (base 60): 7:30 + 1:45 = 9:15.
        [Fact]
        public void S9_calculator_adds_hours_and_minutes()
        {
            // The separator is taken from the current culture, so both the keys and the expected
            // text match whatever culture the test runs under.
            var separator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            // In base 60 the digits after the separator are minutes. Adding 7:30 and 1:45 gives 8
            // hours and 75 minutes; 75 minutes carry one hour with 15 left, so the result is 9:15.
            var calculator = new Calculator(NumericBase.DecimalNumeric60);

            // Each key goes to the calculator method its dialog button calls: operator, equals,
            // separator, or digit.
            foreach (var key in new[] { "7", separator, "3", "0", "+", "1", separator, "4", "5", "=" })
                if (key == "+")
                    calculator.SelectOperation(Operation.Addition);
                else if (key == "=")
                    calculator.CompleteComputation();
                else if (key == separator)
                    calculator.InputDecimalPoint();
                else
                    calculator.InputDigit(key);

            Assert.Equal("9" + separator + "15", calculator.ValueDescription);
        }

        // As Index's employee-portal button: the portal token of the user's linked employee, which the portal exchanges.
        [Fact]
        public async Task S10_employee_portal_token_signs_the_linked_employee_in()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "mario@demo", "mario");
            var user = scope.ServiceProvider.GetRequiredService<LoggedInUserStateService>().State.CurrentUser;

            // IdLinkedEmployee!.Value throws if the signed-in user has no linked employee; this
            // user is expected to have one.
            var portalToken = await scope.ServiceProvider.GetRequiredService<IAppRpc>().GetEmployeePortalAuthTokenAsync(user.IdLinkedEmployee!.Value);
            // The portal token is exchanged through GetFastTokenAsync; a non-empty session token
            // shows the exchange signs the employee in.
            var portalSession = await scope.ServiceProvider.GetRequiredService<IAuthRpc>().GetFastTokenAsync("demo", 0, string.Empty, portalToken);

            Assert.False(string.IsNullOrWhiteSpace(portalToken));
            Assert.False(string.IsNullOrWhiteSpace(portalSession.Token));
        }

        // As the header's notifications dialog: the user's notifications, newest first; opening one saves it as read.
        [Fact]
        public async Task S11_my_notifications_lists_the_users_notifications()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            var rpc = scope.ServiceProvider.GetRequiredService<IUserNotificationRpc>();

            // The same query is run again after saving, so the read flag is checked against stored
            // data rather than the object changed here.
            var notifications = await rpc.GetUserNotificationsAsync(1, null, null);
            var welcome = notifications.Single(o => o.Notification.Title == "Welcome");
            welcome.Recipient.Shown = UtilDateTime.Now;
            await rpc.SaveUserNotificationRecipientAsync(welcome.Recipient);

            // The test orders by Created itself, newest first, and expects the two updates ahead
            // of the welcome notice.
            Assert.Equal(["Update 1.2", "Update 1.1", "Welcome"],
                notifications.OrderByDescending(o => o.Notification.Created).Select(o => o.Notification.Title));
            Assert.Equal("Your account is ready.\r\nOpen the company from the footer.", welcome.Notification.Body);
            // Reloaded by id after saving, so IsShown proves the Shown value was stored, not only
            // set on the local recipient.
            Assert.True((await rpc.GetUserNotificationsAsync(1, null, null)).Single(o => o.Notification.Id == welcome.Notification.Id).Recipient.IsShown());
            Assert.Empty(await rpc.GetUserNotificationsAsync(2, null, null));
        }

        // As AuthorizeRouteView decides for the page at "/", from the app's authentication state.
        private static async Task<bool> IndexIsAuthorisedAsync(System.IServiceProvider services)
        {
            // CombineAsync merges the AuthorizeAttribute data on Index into one policy; it returns
            // null when there is none, and the ! relies on Index carrying one.
            var policy = await AuthorizationPolicy.CombineAsync(services.GetRequiredService<IAuthorizationPolicyProvider>(),
                typeof(Zenrinia.Spa.Views.Pages.Index).GetCustomAttributes<AuthorizeAttribute>());
            // The state comes from the app's AuthenticationStateProvider, the same source
            // AuthorizeRouteView reads, so sign-in and logout in this scope change the result.
            var state = await services.GetRequiredService<AuthenticationStateProvider>().GetAuthenticationStateAsync();
            // No resource is passed, as for a route to a page; only the user and the combined
            // policy decide.
            return (await services.GetRequiredService<IAuthorizationService>().AuthorizeAsync(state.User, null, policy!)).Succeeded;
        }
    }
}
