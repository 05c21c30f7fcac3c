/*
 * Checks that the client's container can build every service it registers and every service its
 * components inject. It scans two client assemblies for the [Inject] properties of components,
 * adds their types to the registered service types, and resolves each type in a fresh scope. The
 * test fails with one line for each type that is not registered or whose construction throws.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Tests.Jobs
{
    // The app starts only when every service its modules register can be built (the browser host validates them),
    // and a screen opens only when every service it injects is registered.
    [Collection(StandInServerCollection.Name)]
    public class ClientServicesTests : IClassFixture<StandInServer>
    {
        private readonly StandInServer _server;

        public ClientServicesTests(StandInServer server) => _server = server;

        [Fact]
        public void Every_registered_and_injected_service_can_be_built()
        {
            var services = _server.ServiceCollection;
            // HttpClient is registered here because its namespace is not filtered out below, so a
            // component injecting it would otherwise be reported as not registered.
            services.AddScoped(_ => new System.Net.Http.HttpClient());
            using var provider = services.BuildServiceProvider();
            // Open generic components and property types are skipped, since GetService cannot
            // build an open type.
            var injected = new[] { typeof(AuthStateFacadeService).Assembly, typeof(Zenrinia.Spa.Helpers.GrpcClientFactory).Assembly }
                .SelectMany(o => o.GetTypes())
                .Where(o => typeof(IComponent).IsAssignableFrom(o) && !o.ContainsGenericParameters)
                .SelectMany(o => o.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(o => o.GetCustomAttribute<InjectAttribute>() != null && !o.PropertyType.ContainsGenericParameters)
                // The browser host provides its own (NavigationManager, IJSRuntime...).
                .Where(o => !o.PropertyType.Namespace.StartsWith("Microsoft."))
                .Select(o => o.PropertyType);
            // Distinct resolves a type only once, even when it is both registered and injected.
            // Each type gets its own scope, disposed after the call, so scoped services can be
            // built and one failure does not carry over to the next type.
            var failures = services.Where(o => !o.ServiceType.ContainsGenericParameters).Select(o => o.ServiceType)
                .Concat(injected).Distinct()
                .Select(type =>
                {
                    try
                    {
                        using var scope = provider.CreateScope();
                        return scope.ServiceProvider.GetService(type) == null ? type.FullName + ": not registered" : null;
                    }
                    catch (Exception e)
                    {
                        return type.FullName + ": " + e.Message;
                    }
                })
                .Where(o => o != null).ToList();

            // Every failure is joined into the message, so a single run names every broken type,
            // not just the first.
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }
    }
}
