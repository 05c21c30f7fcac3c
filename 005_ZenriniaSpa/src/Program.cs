/*
 * Starts the Blazor WebAssembly app and reports any startup failure to Sentry. Main creates the
 * host builder. If that fails, Sentry is started with no environment, and the exception is
 * captured, flushed for up to two seconds and rethrown. Otherwise Sentry is started with the host
 * environment, and ConfigureAndRunAppAsync registers services and builds the host. It then sets
 * the default culture from the language returned by the JS interop, attempts session recovery and
 * runs the app, and any failure there is reported the same way.
 */
using System.Globalization;
using System.Reflection;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Sentry;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Module;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Spa;

public class Program
{
    /// <summary>
    /// Falls back to an empty string when the assembly carries no version.
    /// </summary>
    public static string Version => Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? string.Empty;

    public static async Task Main(string[] args) 
    {
        WebAssemblyHostBuilder builder;

        try
        {
            builder = Program.CreateHostBuilder(args);

            // Registers Sentry as a logging provider only; the SDK itself is started by
            // InitSentrySdk, so both calls are needed for log events to be sent. (This Sentry
            // version's logging integration never initializes the SDK, so no option is needed.)
            builder.Logging.AddSentry();
        }
        catch (Exception e)
        {
            // Building failed, so no environment name is known; Sentry starts with a null
            // environment so the exception can still be reported.
            Program.InitSentrySdk(null);
            SentrySdk.CaptureException(e);
            // Flushing before rethrowing gives the queued event up to two seconds to be sent
            // before the failure ends startup.
            await SentrySdk.FlushAsync(TimeSpan.FromSeconds(2));
            throw;
        }
        
        Program.InitSentrySdk(builder.HostEnvironment.Environment);
            
        try
        {
            await Program.ConfigureAndRunAppAsync(builder);
        }
        catch (Exception ex)
        {
            SentrySdk.CaptureException(ex);
            await SentrySdk.FlushAsync(TimeSpan.FromSeconds(2));
            throw;
        }
    }

    /// <summary>
    /// Both callers ignore the returned handle, so the SDK is never closed through it and stays
    /// active for the app's lifetime.
    /// </summary>
    private static IDisposable InitSentrySdk(string? environment = null) 
    {
        return SentrySdk.Init(o =>
        {
            o.Dsn = "https://examplePublicKey@o0.ingest.sentry.io/0";
            o.Debug = false;
            o.Environment = environment;
            o.SendDefaultPii = true;
            // A rate of 1 samples every transaction for tracing.
            o.TracesSampleRate = 1;
            o.CaptureFailedRequests = false;
            o.SetBeforeSend((e, _) =>
            {
                return e;
            });
        });
    }

    private static WebAssemblyHostBuilder CreateHostBuilder(string[] args) {
        var builder = WebAssemblyHostBuilder.CreateDefault(args);

        return builder;
    }

    private static async Task ConfigureAndRunAppAsync(WebAssemblyHostBuilder builder) {
        builder.RootComponents.Add<App>("#app");
        
        // Development logs everything down to Trace and prints the environment name to the browser
        // console; other environments keep only warnings and above.
        if (builder.HostEnvironment.IsDevelopment()) {
            Console.WriteLine($"Ambiente di esecuzione: {builder.HostEnvironment.Environment}");
            builder.Logging.SetMinimumLevel(LogLevel.Trace);
        } else {
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
        }

        builder.Services.AddLocalization();
        builder.Services.AddBlazoredLocalStorage();

        builder.Services.AddAuthorizationCore();
        
        ZenriniaMainModule.ConfigureServices(builder);
         
        // Each scope gets its own HttpClient, whose relative request URIs resolve against the
        // app's base address.
        builder.Services.AddScoped(sp => new HttpClient
        {
            BaseAddress = new Uri(builder.HostEnvironment.BaseAddress)
        });

        var host = builder.Build();
        
        // Must follow Build, because the logger factory comes from the built service provider.
        StaticLoggerFactory.SetLoggerFactory(host.Services.GetRequiredService<ILoggerFactory>());

        var commonsJs           = host.Services.GetRequiredService<ICommonsJsInterop>();
        // Awaited before RunAsync, so the culture is known before the first component renders; an
        // exception here reaches Main's catch.
        var language            = await commonsJs.GetZenriniaCurrentLanguageAsync();
        
        var culture = new CultureInfo(language);

        // These defaults apply to threads and cultures created afterwards, so components rendered
        // once the app runs use this language.
        CultureInfo.DefaultThreadCurrentCulture   = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;

        try {
            // A failed session recovery is only logged, so the app still starts.
            await host.Services.GetRequiredService<AuthStateFacadeService>().TryRecoverUserSessionAsync();
        } catch (Exception exception) {
            var logger = host.Services.GetService<ILogger<Program>>();
            logger?.LogError(exception, "TryRecoverSession failed with error.");
        }

        // The resource accessor looks up strings with this culture, so AppStrings matches the UI
        // culture set above.
        AppStrings.Culture = culture;

        await host.RunAsync();
    }
}
