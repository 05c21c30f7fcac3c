using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.Application.Data;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Application.Attachments;

/// <summary>
/// Attachments are reached by id, or by company, store key and target type together. Per the
/// comments below, the database row and the blob file are not always handled by the same call.
/// </summary>
public interface IAttachmentRpc
{
    /// <summary>
    /// Returns the download url for the given attachment
    /// </summary>
    /// <param name="idAttachment"></param>
    /// <returns></returns>
    Task<string> GetAttachmentDownloadUrlAsync(long idAttachment);

    /// <summary>
    /// Looks up by the triple idCompany, storeKey and targetType instead of the attachment id.
    /// </summary>
    Task<string> GetAttachmentDownloadUrlByStoreKeyAsync(long idCompany, string storeKey,
        AttachmentTargetType targetType);

    /// <summary>
    /// Returns a collection for the same triple, so one key and type can have several attachments.
    /// </summary>
    Task<IEnumerable<Attachment>> GetAttachmentsByStoreKeyAndTargetTypeAsync(long idCompany, string storeKey,
        AttachmentTargetType targetType);

    /// <summary>
    /// Deletes the attachment and its related blob file
    /// </summary>
    /// <param name="idAttachment"></param>
    /// <returns></returns>
    Task DeleteAttachmentAsync(long idAttachment);

    /// <summary>
    /// Creates or updates the new attachment on the database. It doesn't create the blob file
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    Task<Attachment> SaveAttachmentAsync(Attachment entity);

    /// <summary>
    /// It returns the information required for uploading each attachment
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    Task<GetAttachmentsUploadDataResult> GetAttachmentsUploadDataAsync(GetAttachmentsUploadDataArgs args);

    /// <summary>
    /// Takes the same triple as the list call above and returns a bare Task.
    /// </summary>
    Task DeleteSingleAttachmentByStoreKeyAndTargetTypeAsync(long idCompany, string storeKey,
        AttachmentTargetType targetType);
}
