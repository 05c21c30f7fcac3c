using System.Threading.Tasks;
using Grpc.Core;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application;

namespace Zenrinia.Tests.Jobs
{
    [Collection(StandInServerCollection.Name)]
    public class SignInTests(StandInServer server) : IClassFixture<StandInServer>
    {
        [Fact]
        public async Task Seeded_user_signs_in_and_the_token_opens_the_current_user()
        {
            using var scope = server.Services.CreateScope();

            var authState = await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            var user = await scope.ServiceProvider.GetRequiredService<IUserRpc>().GetCurrentUserAsync();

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
        }

        [Fact]
        public async Task Signed_out_client_is_refused()
        {
            using var scope = server.Services.CreateScope();
            var authState = await server.SignInAsync(scope.ServiceProvider, "admin@demo", "admin");

            authState.Logout();
            var refused = await Assert.ThrowsAsync<RpcException>(() => scope.ServiceProvider.GetRequiredService<IUserRpc>().GetCurrentUserAsync());

            Assert.False(authState.State.IsAuthenticated);
            Assert.Equal(StatusCode.Unauthenticated, refused.StatusCode);
        }
    }
}
