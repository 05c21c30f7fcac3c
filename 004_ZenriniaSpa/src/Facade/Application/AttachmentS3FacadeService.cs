using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Application.Attachments;
using Zenrinia.Spa.Rpc.Application.Data;

namespace Zenrinia.Spa.Facade.Application;

/// <summary>
/// Uploads to the S3 store: the server hands out a post address with signed form fields per file,
/// the file is posted there, and the attachment record the server proposed is then saved.
/// </summary>
public class AttachmentS3FacadeService : IAttachmentFacadeService
{
    private readonly IAttachmentRpc _attachmentRpc;
    private readonly HttpClient _httpClient;

    public AttachmentS3FacadeService(IAttachmentRpc attachmentRpc, HttpClient httpClient)
    {
        _attachmentRpc = attachmentRpc;
        _httpClient = httpClient;
    }

    public async Task UploadCompanyLogoAsync(long idCompany, string fileName, byte[] imageData)
    {
        var args = new GetAttachmentsUploadDataArgs
        {
            IdCompany = idCompany,
            AttachmentStoreKey = Attachment.CreateStoreKeyForCompanyLogo(idCompany),
            TargetType = AttachmentTargetType.CompanyConfiguration
        };
        args.Files.Add(new UploadFileDto { FileName = fileName, FileSize = imageData.Length });

        var uploadData = await _attachmentRpc.GetAttachmentsUploadDataAsync(args);
        var fileUploadData = uploadData.AttachmentsData.Single();

        // The signed fields go first; S3 reads the file as the last field of the form.
        using var content = new MultipartFormDataContent();
        foreach (var header in fileUploadData.PostHttpHeaders)
            content.Add(new StringContent(header.Value), header.Key);
        content.Add(new ByteArrayContent(imageData), "file", fileName);

        using var response = await _httpClient.PostAsync(uploadData.PostUri, content);
        response.EnsureSuccessStatusCode();

        await _attachmentRpc.SaveAttachmentAsync(fileUploadData.AttachmentCandidate);
    }
}
