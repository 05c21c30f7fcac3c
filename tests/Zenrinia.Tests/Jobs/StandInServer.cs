using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Util.Application;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Module;
using Zenrinia.Spa.State.Application;
using ZenriniaServer;

namespace Zenrinia.Tests.Jobs
{
    // The back-end stand-in in process on a free port, and the client's services joined as the program joins them,
    // talking gRPC-Web to it. One per test class.
    public sealed class StandInServer : IAsyncLifetime
    {
        private WebApplication _server;

        public IServiceProvider Services { get; private set; }

        public async Task InitializeAsync()
        {
            _server = ZenriniaServerHost.Build(["--Logging:LogLevel:Default=Warning"], "http://127.0.0.1:0");
            await _server.StartAsync();

            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { ["GrpcBaseAddress"] = ZenriniaServerHost.AddressOf(_server) })
                .Build();
            var services = new ServiceCollection();
            services.AddLogging();
            ZenriniaSpaCommonsModule.ContributeServices(services, configuration);
            // As 005's ApplicationModule registers it (that module is not in the build yet).
            services.AddScoped<UserAuthStateService>();
            Services = services.BuildServiceProvider();
        }

        // Signs in as AuthStateFacadeService.AuthenticateAsync does before it touches the browser's local storage.
        public async Task<UserAuthStateService> SignInAsync(IServiceProvider scope, string fullUserName, string password)
        {
            var userName = UserNameParser.Parse(fullUserName);
            var authState = scope.GetRequiredService<UserAuthStateService>();
            await authState.AuthenticateAsync(userName.User, userName.Domain, userName.SuperUser, password);
            return authState;
        }

        public async Task DisposeAsync()
        {
            GrpcClientFactory.JwtToken = null;
            await _server.DisposeAsync();
        }
    }

    // The signed-in token is static (GrpcClientFactory.JwtToken) and each server signs its own tokens, so these
    // classes run one at a time.
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class StandInServerCollection
    {
        public const string Name = "stand-in server";
    }
}
