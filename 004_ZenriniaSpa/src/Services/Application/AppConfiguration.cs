/*
 * Settings holder for the SPA: auth token, gRPC server address and path, portal, storage, upload
 * and report viewer URLs, plus test credentials. Every value starts as an empty string, not null.
 */
namespace Zenrinia.Spa.Services.Application;

public class AppConfiguration : IAppConfiguration
{
    public string AuthToken { get; set; } = string.Empty;
    public string GrpcBaseAddress { get; set; } = string.Empty;
    /// <summary>
    /// UrlService appends this to GrpcBaseAddress only when it is not blank, and adds no separator
    /// between them.
    /// </summary>
    public string GrpcPath { get; set; } = string.Empty;
    public string PortalUrl { get; set; } = string.Empty;
    public string S3BaseUrl { get; set; } = string.Empty;
    public string UploadBaseUrl { get; set; } = string.Empty;

    public string ReportViewerUrl { get; set; } = string.Empty;

    public string TestPortalUserName { get; set; } = string.Empty;
    public string TestPortalPassword { get; set; } = string.Empty;
    public string TestMainUserName { get; set; } = string.Empty;
    public string TestMainPassword { get; set; } = string.Empty;
}
