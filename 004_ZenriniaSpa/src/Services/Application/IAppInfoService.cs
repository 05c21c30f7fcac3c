
namespace Zenrinia.Spa.Services.Application;

/// <summary>
/// Proporciona información sobre la instalación del programa instalado
/// </summary>
public interface IAppInfoService {
    /// <summary>
    /// Indica si la instalación está alojada en la nube (cloud) o en local (on-premise)
    /// </summary>
    bool IsCloudInstallation { get; }

    /// <summary>
    /// Indica si somos la instalación italiana
    /// </summary>
    bool IsItalianInstallation { get; }
}
