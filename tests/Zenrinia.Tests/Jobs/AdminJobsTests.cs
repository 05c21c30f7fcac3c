/*
 * Exercises the admin screens through their view models, shared state services and Rpc, each test
 * signing in as admin on a new scope of the StandInServer fixture. Most tests hand
 * ListScreenJob.RunAsync four things: a setter that writes a row's text, a getter that reads it
 * back, a factory for the edit dialog's model and, when saving needs more than the default, a save
 * delegate. A1 and A5 then act on what the list job left behind, found by the text "First edited",
 * and check what the server kept.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Application;
using Zenrinia.Spa.Model.Application.Dialogs;
using Zenrinia.Spa.Rpc.Application.Licenses;
using Zenrinia.Spa.Rpc.Application.UserAuthorizations;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels.Application;
using Zenrinia.Spa.Views.Components.Administration.ClockingCustomFormats;
using Zenrinia.Spa.Views.Components.Administration.Users;
using Zenrinia.Spa.Views.Components.Companies.Companies;
using Zenrinia.Spa.Views.Components.Companies.CompaniesGroups;

namespace Zenrinia.Tests.Jobs
{
    // The jobs of the admin ribbon tab, as admin@demo on the seeded company (domain 1, companies group 1).
    [Collection(StandInServerCollection.Name)]
    public class AdminJobsTests(StandInServer server) : IClassFixture<StandInServer>
    {
        [Fact]
        public async Task A1_users_list_screen_with_assigned_company_kept()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var users = services.GetRequiredService<UsersSharedStateService>();
            // The setter derives Name from the text: "First edited" becomes "firstedited", while
            // Description keeps the text as typed. The save delegate passes the fixed second
            // argument on every save.
            await ListScreenJob.RunAsync<Zenrinia.Spa.Views.Components.Administration.Users.UsersComponentViewModel, UsersSharedStateService, UserDataView, User2>(
                services, (o, text) => { o.Name = text.Replace(" ", string.Empty).ToLowerInvariant(); o.Description = text; },
                o => o.Description, o => new UserEditDialogModel(o), (o, user) => o.SaveEntityAsync(user, "secret"));
            // Single throws unless exactly one user carries this description, so the lookup
            // depends on the list job leaving one row with that text.
            var idUser = (await users.GetEntitiesAsync()).Single(o => o.Description == "First edited").Id;

            // As the dialog's OK after the user: the assigned companies and the permissions denied.
            var assignments = services.GetRequiredService<UserAssignedCompanySharedStateService>();
            var authorizations = services.GetRequiredService<IUserAuthorizationRpc>();
            // Companies and authorizations are saved in the same order as the dialog's OK does it,
            // both keyed by the user id found above.
            await assignments.SaveEntitiesAsync(idUser, [new UserAssignedCompany2 { IdUser = idUser, IdCompany = 1 }]);
            // The assertion below reads (12, 3) back as (ObjectId, AuthorizationId), so the
            // constructor takes the object first and the authorization second.
            await authorizations.SaveUserAuthorizationsAsync(idUser, [new UserAuthorization(12, 3)]);
            // The assignments service is reset before it is read back, so the check does not rest
            // on what SaveEntitiesAsync left in the service.
            await assignments.ResetStateAsync();

            // The sequence must be exactly company 1, so the save replaced the assigned companies
            // rather than adding to an empty or default set.
            Assert.Equal([1L], (await assignments.GetForUserAsync(idUser)).Select(o => o.IdCompany));
            Assert.Equal([(12, 3)], (await authorizations.GetUserAuthorizationsAsync(idUser)).Select(o => (o.ObjectId, o.AuthorizationId)));
            // The new-user dialog asks for user 0's.
            Assert.Empty(await authorizations.GetUserAuthorizationsAsync(0));
        }

        [Fact]
        public async Task A2_clocking_custom_formats_list_screen()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            // Every row gets the same fixed format string, and only its description tells the rows
            // apart.
            await ListScreenJob.RunAsync<ClockingCustomFormatsComponentViewModel, ClockingCustomFormatsSharedStateService, ClockingCustomFormatDataView, ClockingCustomFormat2>(
                services, (o, text) => { o.Description = text; o.ClockingFormat = "BBBBDDMMYYhhmm"; },
                o => o.Description, o => new ClockingCustomFormatEditDialogModel(o));
        }

        // Behind the licence: the dialog the license button opens, with what the licence service answers (all refused).
        [Fact]
        public async Task A3_domain_licence_shows_the_licence_state()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());

            // With every module refused, the check below passes only if each of the four flags is
            // false.
            var state = await services.GetRequiredService<ILicenseRpc>().GetLicenseStateAsync();

            Assert.NotNull(state.SystemLicense);
            Assert.False(state.License.HasWebApiAccess || state.License.HasJobModule || state.License.HasCanteenModule
                         || state.License.HasDocsModule);
            Assert.Equal(0, state.WebMobileAccessesInUse);
        }

        // Behind the licence: the API applications screen's own view model, its dialog's model and validator.
        [Fact]
        public async Task A4_api_applications_list_screen()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            await ListScreenJob.RunAsync<ApiApplicationsComponentViewModel, ApiApplicationsSharedStateService, ApiApplicationDataView, ApiApplication2>(
                services, (o, text) => o.ApplicationName = text,
                o => o.ApplicationName, o => new ApiApplicationEditDialogModel(o));
        }

        // As the company dialog's OK: a new company renews the session token, which the next calls carry.
        [Fact]
        public async Task A5_companies_list_screen_and_token_renewed_after_a_new_company()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            var companies = services.GetRequiredService<CompaniesSharedStateService>();
            var authState = services.GetRequiredService<UserAuthStateService>();
            var tokenBefore = authState.State.Token;

            // Companies need their own save delegate, because saving a new company must be
            // followed by a token renewal.
            await ListScreenJob.RunAsync<CompaniesComponentViewModel, CompaniesSharedStateService, CompanyDataView, Company2>(services,
                (o, text) => o.Name = text, o => o.Name, o => new CompanyEditDialogModel(o),
                async (_, o) =>
                {
                    // isNew is read before the save, so it reflects the row as the dialog handed
                    // it over.
                    var isNew = o.Id == 0;
                    var saved = await companies.SaveEntityAsync(o);
                    // Only new companies renew the token; edited ones keep the token they already
                    // had.
                    if (isNew)
                        await authState.RenewTokenAsync();
                    return saved;
                });

            Assert.NotEqual(tokenBefore, authState.State.Token);
            // The gRPC client factory holds the token that later calls carry, so it must equal the
            // renewed one in the auth state.
            Assert.Equal(authState.State.Token, GrpcClientFactory.JwtToken);
            Assert.Contains(await companies.GetEntitiesAsync(), o => o.Name == "First edited");
        }

        [Fact]
        public async Task A6_companies_groups_list_screen()
        {
            var services = await server.SignInAsAdminAsync(server.Services.CreateScope());
            await ListScreenJob.RunAsync<CompaniesGroupsComponentViewModel, CompaniesGroupsSharedStateService, CompaniesGroupDataView, CompaniesGroup2>(
                services, (o, text) => o.Name = text, o => o.Name, o => new CompaniesGroupEditDialogModel(o));
        }
    }
}
