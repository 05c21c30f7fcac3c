using System.Threading.Tasks;
using Grpc.Core;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Tests.Jobs
{
    [Collection(StandInServerCollection.Name)]
    public class SignInTests(StandInServer server) : IClassFixture<StandInServer>
    {
        [Fact]
        public async Task Seeded_user_signs_in_and_the_token_loads_the_current_user()
        {
            using var scope = server.Services.CreateScope();

            var authState = await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            var user = scope.ServiceProvider.GetRequiredService<LoggedInUserStateService>().State.CurrentUser;

            Assert.True(authState.State.IsAuthenticated);
            Assert.Equal(authState.State.Token, GrpcClientFactory.JwtToken);
            Assert.Equal("admin", user.Name);
            Assert.True(user.IsAdminUser);
        }

        [Fact]
        public async Task Wrong_password_gives_the_authentication_error()
        {
            using var scope = server.Services.CreateScope();

            var authState = await server.SignInAsync(scope.ServiceProvider, "admin@demo", "not-the-password");

            Assert.False(authState.State.IsAuthenticated);
            Assert.Equal(AppStrings.Error_AuthenticationError, authState.ErrorMessage);
            Assert.Null(scope.ServiceProvider.GetRequiredService<LoggedInUserStateService>().State.CurrentUser);
        }

        // As Program does at start, in a new page of the same browser.
        [Fact]
        public async Task Saved_session_is_resumed_at_the_next_start()
        {
            using (var firstPage = server.Services.CreateScope())
            {
                await server.SignInAsync(firstPage.ServiceProvider, "mario@demo", "mario");
                await server.SelectCompanyAsync(firstPage.ServiceProvider);
            }

            GrpcClientFactory.JwtToken = null;
            using var nextPage = server.Services.CreateScope();
            var resumed = await nextPage.ServiceProvider.GetRequiredService<AuthStateFacadeService>().TryRecoverUserSessionAsync();
            var appContext = nextPage.ServiceProvider.GetRequiredService<IApplicationContextProvider>();

            Assert.True(resumed);
            Assert.Equal("mario", appContext.User.Name);
            Assert.Equal(1, appContext.IdCompany);
        }

        [Fact]
        public async Task Signed_out_client_is_refused()
        {
            using var scope = server.Services.CreateScope();
            var authState = await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");

            await scope.ServiceProvider.GetRequiredService<AuthStateFacadeService>().LogoutAsync();
            var refused = await Assert.ThrowsAsync<RpcException>(() => scope.ServiceProvider.GetRequiredService<IUserRpc>().GetCurrentUserAsync());

            Assert.False(authState.State.IsAuthenticated);
            Assert.Equal(StatusCode.Unauthenticated, refused.StatusCode);
        }
    }
}
