using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Planning;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Tests.Jobs;

namespace Zenrinia.Tests.Spa
{
    // Shared state services read for the signed-in user, before and after a company is chosen, against the stand-in server.
    [Collection(StandInServerCollection.Name)]
    public class SharedStateSelectionTests(StandInServer server) : IClassFixture<StandInServer>
    {
        // Signed in, no company chosen yet: the TMC access authorization groups list is empty, as the profiles list is.
        [Fact]
        public async Task Tmc_access_auth_groups_list_empty_before_a_company_is_chosen()
        {
            using var scope = server.Services.CreateScope();
            await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");

            Assert.Empty(await scope.ServiceProvider.GetRequiredService<TmcAccessAuthGroupsSharedStateService>().GetEntitiesAsync());
        }

        // A user message saved while its list is open is in the list read next.
        [Fact]
        public async Task User_message_saved_is_listed()
        {
            using var scope = server.Services.CreateScope();
            var state = (await server.SignInAsAdminAsync(scope)).GetRequiredService<UserMessagesSharedStateService>();
            Assert.Empty(await state.GetEntitiesAsync());

            await state.SaveEntityAsync(new UserNotification { Id = 1, Title = "Meeting", Body = "At ten" });

            Assert.Equal(["Meeting"], (await state.GetEntitiesAsync()).Select(o => o.Title));
        }

        // A company chosen with no companies group (the selection takes the two apart) lists its planning unit positions.
        [Fact]
        public async Task Planning_unit_positions_listed_for_a_company_chosen_without_a_group()
        {
            using var scope = server.Services.CreateScope();
            var services = scope.ServiceProvider;
            await server.SignInAsync(services, "admin@demo", "admin");
            var company = Assert.Single(await services.GetRequiredService<CompaniesSharedStateService>().GetEntitiesAsync());
            await services.GetRequiredService<LoggedInUserStateService>().SetSelectedCompanyAsync(company.Id, null, [], []);
            var state = services.GetRequiredService<PlanningUnitsPositionsSharedStateService>();

            var saved = await state.SaveEntityAsync(new PlanningUnitPosition2 { IdDomain = 1, IdPlanningUnit = 1, IdPlanningPosition = 1 });

            Assert.Contains(saved.Id, (await state.GetEntitiesAsync()).Select(o => o.Id));
        }
    }
}
