using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Services.Application;

/// <summary>
/// Proporciona métodos que nos permiten "descargar" ficheros dada su ruta o id, construir urls a partir de una ruta relativa, etc.
/// </summary>
public interface IUrlService {

    /// <summary>
    /// DownloadFileWithName also takes the file name to use. Otherwise it takes the same ticket.
    /// </summary>
    void DownloadFile(string fileTicket);

    void DownloadFileWithName(string fileTicket, string fileName);

    void DownloadFromUrl(string url);

    void OpenEmployeePortalWindow(Domain2 domain, string fastToken);

    void OpenReportWindow(string reportId);
    /// <summary>
    /// Unlike the other open and download members, this one returns a Task and can be awaited.
    /// </summary>
    Task OpenNewWindowAsync(string url);

    
    #region methods to compute urls
    
    string GetGrpcServerWebAppRootPath(); 

    string GetCompanyLogoUrl(long idCompany);
    
    #endregion methods to compute urls
}
