namespace Zenrinia.Spa.Rpc.Docs.Document.Data;

/// <summary>
/// The uploaded documents are confirmed even when applying the document rules fails; that case is
/// only flagged.
/// </summary>
public class ConfirmDocumentsUploadResult
{
    public bool ErrorApplyingDocumentRules { get; set; }
}
