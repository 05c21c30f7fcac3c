/*
 * Builds URLs against the configured gRPC server root, the report viewer and the employee portal,
 * and downloads or opens them through JS interop. GetGrpcServerWebAppRootPath is the shared base
 * for downloads and logos.
 */
using System.Web;

using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Services.Application;

public class UrlService : IUrlService
{
    private readonly IAppConfiguration _appConfiguration;
    private readonly ICommonsJsInterop _commonsJs;

    public UrlService(IAppConfiguration appConfiguration, ICommonsJsInterop commonsJs)
    {
        _appConfiguration = appConfiguration;
        _commonsJs = commonsJs;
    }

    public void DownloadFileWithName(string fileTicket, string fileName)
    {
        // HttpUtility.UrlEncode keeps characters such as '&' from breaking the query string;
        // spaces are encoded as '+'.
        var enc1 = HttpUtility.UrlEncode(fileTicket);
        var enc2 = HttpUtility.UrlEncode(fileName);

        var url = GetGrpcServerWebAppRootPath() + "/export?id=" + enc1 + "&exportname=" + enc2;

        _commonsJs.DownloadFromUrl(url);
    }

    public void DownloadFile(string fileTicket)
    {
        var enc1 = HttpUtility.UrlEncode(fileTicket);

        var url = GetGrpcServerWebAppRootPath() + "/export?id=" + enc1;

        _commonsJs.DownloadFromUrl(url);
    }

    public void DownloadFromUrl(string url)
    {
        _commonsJs.DownloadFromUrl(url);
    }

    public void OpenReportWindow(string reportId)
    {
        var enc1 = HttpUtility.UrlEncode(reportId);

        var url = $"{_appConfiguration.ReportViewerUrl}/report/viewer?id={enc1}";

        // The async open is started without awaiting, so this method returns before the page
        // opens.
        _commonsJs.OpenUrlAsNewPageAsync(url);
    }

    public async Task OpenNewWindowAsync(string url)
    {
        // The open call is started without awaiting; awaiting the completed task only gives the
        // method its async signature.
        _commonsJs.OpenUrlAsNewPageAsync(url);

        await Task.CompletedTask;
    }

    public void OpenEmployeePortalWindow(Domain2 domain, string fastToken)
    {
        var enc1 = HttpUtility.UrlEncode(fastToken);

        // Only the token is encoded; the domain name and Guid are inserted into the path as they
        // are.
        var url = _appConfiguration.PortalUrl + $"/domain/{domain.Name}/{domain.Guid}?ft={enc1}";

        _commonsJs.OpenUrlAsNewPageAsync(url);
    }

    public string GetGrpcServerWebAppRootPath()
    {
        var url = _appConfiguration.GrpcBaseAddress;

        // The path is appended with no separator, so GrpcPath must begin with '/' to form a valid
        // address.
        if (!string.IsNullOrWhiteSpace(_appConfiguration.GrpcPath))
            url += _appConfiguration.GrpcPath;

        return url;
    }

    public string GetCompanyLogoUrl(long idCompany)
    {
        return GetGrpcServerWebAppRootPath() + $"/static/images/company/{idCompany}/logo";
    }
}
