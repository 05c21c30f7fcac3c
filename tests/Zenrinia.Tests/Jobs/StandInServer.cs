using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using Bunit;
using Gallerio.Zenrinia.DomainModel.Companies;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Xunit;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Module;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using ZenriniaServer;

namespace Zenrinia.Tests.Jobs
{
    // The back-end stand-in in process on a free port, and the client's services joined as Program and
    // ZenriniaMainModule join them, talking gRPC-Web to it. One per test class.
    public sealed class StandInServer : IAsyncLifetime
    {
        private WebApplication _server;

        public IServiceProvider Services { get; private set; }

        public IServiceCollection ServiceCollection { get; private set; }

        // What the back end holds, for what only its own computations would store (e.g. anomalies).
        public DataStore Store => _server.Services.GetRequiredService<DataStore>();

        public async Task InitializeAsync()
        {
            _server = ZenriniaServerHost.Build(["--Logging:LogLevel:Default=Warning"], "http://127.0.0.1:0");
            await _server.StartAsync();

            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { ["GrpcBaseAddress"] = ZenriniaServerHost.AddressOf(_server) })
                .Build();
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddLocalization();
            services.AddBlazoredLocalStorage();
            services.AddAuthorizationCore();
            // One browser: each scope is a page load in it.
            services.AddSingleton<IJSRuntime, BrowserLocalStorage>();
            // ZenriniaMainModule.ConfigureServices (it needs a browser host): the commons module, then the app's
            // sub-modules, which are internal, in its order (by name).
            ZenriniaSpaCommonsModule.ContributeServices(services, configuration);
            // As Program: relative addresses (uploads) against the address the app is served from.
            services.AddScoped(_ => new System.Net.Http.HttpClient { BaseAddress = new Uri(ZenriniaServerHost.AddressOf(_server)) });
            foreach (var module in typeof(AuthStateFacadeService).Assembly.GetTypes()
                         .Where(o => o.Namespace == "Zenrinia.Spa.Module.SubModules" && typeof(IDependencyInjectionModule).IsAssignableFrom(o))
                         .OrderBy(o => o.Name, StringComparer.Ordinal))
                ((IDependencyInjectionModule)Activator.CreateInstance(module, true)).ContributeServices(services, configuration);
            ServiceCollection = services;
            Services = services.BuildServiceProvider();
        }

        // Signs in as the login page does.
        public async Task<UserAuthStateService> SignInAsync(IServiceProvider scope, string fullUserName, string password)
        {
            await scope.GetRequiredService<AuthStateFacadeService>().AuthenticateAsync(fullUserName, password);
            return scope.GetRequiredService<UserAuthStateService>();
        }

        // Admin signed in on the seeded company in that scope (a page load), as most jobs begin.
        public async Task<IServiceProvider> SignInAsAdminAsync(IServiceScope scope)
        {
            await SignInAsync(scope.ServiceProvider, "admin@demo", "admin");
            await SelectCompanyAsync(scope.ServiceProvider);
            return scope.ServiceProvider;
        }

        // As CompanySelectionDialog does: the user's only company, the user's assignment to it, then the selection,
        // which loads the companies group's licence.
        public async Task<Company2> SelectCompanyAsync(IServiceProvider services)
        {
            var company = Assert.Single(await services.GetRequiredService<CompaniesSharedStateService>().GetEntitiesAsync());
            var idUser = services.GetRequiredService<IApplicationContextProvider>().IdUser;
            var assignment = (await services.GetRequiredService<UserAssignedCompanySharedStateService>()
                .GetForUserAndCompanyAsync(idUser, company.Id)).SingleOrDefault();
            await services.GetRequiredService<LoggedInUserStateService>().SetSelectedCompanyAsync(company.Id, company.IdCompaniesGroup,
                assignment?.GetAssignedCategories() ?? [], assignment?.GetAssignedEmployees() ?? []);
            return company;
        }

        // A channel to a port where nothing listens: every call on it fails, as with the back end out of reach.
        public static global::Grpc.Net.Client.GrpcChannel Unreachable { get; } = global::Grpc.Net.Client.GrpcChannel.ForAddress("http://127.0.0.1:9");

        // Waits (up to 5 s) for the first toast of the page, the way the app shows a failure.
        public static async Task<ToastStateService> ToastShownAsync(IServiceProvider services)
        {
            var toast = services.GetRequiredService<ToastStateService>();
            for (var i = 0; i < 250 && toast.State.MessageText == null; i++)
                await Task.Delay(20);
            return toast;
        }

        // The dialog on its page, one of its services replaced by one over Unreachable, then shown: the type of the
        // toast it leads to, and how many windows are left open.
        public static async Task<(Zenrinia.Spa.Util.ToastMessageType MessageType, int OpenWindows)> ShowWithServiceUnreachableAsync<TDialog, TService>(
            IServiceProvider services, Func<TService> unreachable, Action<TDialog> show) where TDialog : IComponent where TService : class
        {
            await using var browser = new BunitContext();
            browser.JSInterop.Mode = JSRuntimeMode.Loose;
            browser.Services.AddScoped<ICommonsJsInterop, CommonsJsInterop>();
            browser.Services.AddScoped(_ => unreachable());
            browser.Services.AddFallbackServiceProvider(services);
            var page = browser.Render<DialogHost<TDialog>>();

            await page.InvokeAsync(() => show(DialogHost<TDialog>.Dialog));
            var toast = await ToastShownAsync(services);
            await page.InvokeAsync(() => { });
            return (toast.State.MessageType, page.FindAll(".k-window").Count);
        }

        public async Task DisposeAsync()
        {
            GrpcClientFactory.JwtToken = null;
            await _server.DisposeAsync();
        }

        // The browser's localStorage, the only JavaScript these jobs call.
        private sealed class BrowserLocalStorage : IJSInProcessRuntime
        {
            private readonly Dictionary<string, string> _items = new();

            public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object[] args)
            {
                object result = null;
                switch (identifier)
                {
                    case "localStorage.getItem":
                        result = _items.GetValueOrDefault((string)args[0]);
                        break;
                    case "localStorage.setItem":
                        _items[(string)args[0]] = (string)args[1];
                        break;
                    case "localStorage.removeItem":
                        _items.Remove((string)args[0]);
                        break;
                    case "localStorage.clear":
                        _items.Clear();
                        break;
                    case "localStorage.hasOwnProperty":
                        result = _items.ContainsKey((string)args[0]);
                        break;
                    default:
                        throw new JSException($"{identifier} is not available in the tests");
                }

                return ValueTask.FromResult((TValue)result);
            }

            public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object[] args) =>
                InvokeAsync<TValue>(identifier, args);

            public TResult Invoke<TResult>(string identifier, params object[] args) => InvokeAsync<TResult>(identifier, args).Result;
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
