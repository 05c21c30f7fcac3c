// Stand-in for the Zenrinia back-end server (not part of this code): builds the web application that hosts the
// client app and serves gRPC-Web; tests build it the same way on a free port.

using Grpc.AspNetCore.Server.Model;
using Grpc.AspNetCore.Web;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace ZenriniaServer;

public static class ZenriniaServerHost
{
    /// <summary>
    /// The server, listening on <paramref name="url"/> (e.g. "http://127.0.0.1:0" for a free port), or else on the
    /// "Url" of its appsettings.json. Its settings and seed.json are read beside its assembly.
    /// </summary>
    public static WebApplication Build(string[] args, string? url = null)
    {
        var contentRoot = Path.GetDirectoryName(typeof(ZenriniaServerHost).Assembly.Location)!;
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ApplicationName = typeof(ZenriniaServerHost).Assembly.GetName().Name,
            ContentRootPath = contentRoot
        });
        // The client app's files come from the static web assets manifest of the build, in any environment.
        builder.WebHost.UseStaticWebAssets();
        builder.WebHost.UseUrls(url ?? builder.Configuration["Url"] ?? "http://127.0.0.1:5080");

        var catalogue = ServiceCatalogue.FromGrpcAssembly();
        var seedPath = Path.Combine(contentRoot, builder.Configuration["SeedFile"] ?? "seed.json");
        builder.Services.AddSingleton(catalogue);
        builder.Services.AddSingleton(services =>
            DataStore.Load(seedPath, catalogue, services.GetRequiredService<ILogger<DataStore>>()));
        builder.Services.AddDataProtection();
        builder.Services.AddSingleton<TokenService>();
        builder.Services.AddSingleton<UploadedFiles>();
        builder.Services.AddSingleton<RpcHandler>();
        builder.Services.AddGrpc(options => options.EnableDetailedErrors = true);
        builder.Services.TryAddEnumerable(ServiceDescriptor
            .Singleton<IServiceMethodProvider<DynamicGrpcService>, DynamicServiceMethodProvider>());

        var app = builder.Build();
        // Loaded now, so that the seed's warnings show at start.
        app.Services.GetRequiredService<DataStore>();
        app.Logger.LogInformation("Serving {Methods} gRPC methods of {Services} services", catalogue.Methods.Count,
            catalogue.Methods.Select(o => o.ServiceName).Distinct().Count());
        app.UseBlazorFrameworkFiles();
        app.UseStaticFiles();
        app.UseRouting();
        app.UseGrpcWeb(new GrpcWebOptions { DefaultEnabled = true });
        app.MapGrpcService<DynamicGrpcService>();
        app.Services.GetRequiredService<UploadedFiles>().Map(app);
        app.MapFallbackToFile("index.html");
        return app;
    }

    /// <summary>The address the started server listens on (the chosen port where it was given 0).</summary>
    public static string AddressOf(WebApplication app) => app.Urls.First();
}
