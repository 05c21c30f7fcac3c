using System.Threading.Tasks;

namespace Zenrinia.Spa.Facade.Application;

/// <summary>
/// Stores files as attachments: the file goes to the attachments store, its record to the server.
/// </summary>
public interface IAttachmentFacadeService
{
    /// <summary>
    /// Stores the image as the company's logo.
    /// </summary>
    Task UploadCompanyLogoAsync(long idCompany, string fileName, byte[] imageData);
}
