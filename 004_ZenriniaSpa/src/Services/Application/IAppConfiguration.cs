
namespace Zenrinia.Spa.Services.Application {
    /// <summary>
    /// Every setting is a read-write string, so any holder of this interface can change it at run
    /// time.
    /// </summary>
    public interface IAppConfiguration {

        string AuthToken { get; set; }

        string GrpcBaseAddress { get; set; }

        /// <summary>
        /// GrpcPath is kept separate from GrpcBaseAddress. This interface does not say how the two
        /// are joined.
        /// </summary>
        string GrpcPath { get; set; }

        string PortalUrl { get; set; }

        string S3BaseUrl { get; set; }

        string UploadBaseUrl { get; set; }

        string ReportViewerUrl { get; set; }

        // Parámetros de configuración para test de portal
        string TestPortalUserName { get; set; }

        string TestPortalPassword { get; set; }

        // Parámetro de configuración de test del login del employee
        string TestMainUserName { get; set; }

        string TestMainPassword { get; set; }
    }
}
