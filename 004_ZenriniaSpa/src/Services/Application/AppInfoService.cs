/*
 * Derives the kind of installation purely from suffix and substring checks on the configured gRPC
 * base address.
 */
namespace Zenrinia.Spa.Services.Application;

public class AppInfoService : IAppInfoService
{
    private readonly IAppConfiguration _appConfiguration;
    public bool IsCloudInstallation =>
        _appConfiguration.GrpcBaseAddress.EndsWith("cloud-primary.example") || 
        _appConfiguration.GrpcBaseAddress.EndsWith("cloud-swiss.example");

    /// <summary>
    /// An address ending in the primary cloud host counts as both cloud and Italian, while a plain
    /// localhost address counts as Italian but not as cloud.
    /// </summary>
    public bool IsItalianInstallation =>
        _appConfiguration.GrpcBaseAddress.EndsWith("cloud-primary.example") || 
        _appConfiguration.GrpcBaseAddress.Contains("localhost");

    public AppInfoService(IAppConfiguration appConfiguration)
    {
        _appConfiguration = appConfiguration;
    }
}
