/*
 * Runs the upload dialog: files picked in the input become DocumentUploadItem entries, are checked
 * for format and size, and are then uploaded one at a time. Upload requests fill _uploadQueue, and
 * ProcessUploadQueueAsync takes one entry, asks the backend for upload data and starts a JS-side
 * uploader for that file. Progress and results come back through the JS events hub into
 * HandleUploadProgress, which updates the entry, confirms finished files with the backend and
 * calls ProcessUploadQueueAsync again. The queue therefore advances only on a terminal upload
 * event or on a failure to start an upload. Show resets the state and marks the drop zone to be
 * created after the next render.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Dto.Docs;
using Gallerio.Zenrinia.DomainModel.Docs;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Docs.Document;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.JsInterop;
using Zenrinia.Spa.Services.JsInterop.Events;
using Zenrinia.Spa.Services.JsInterop.Util.Upload;
using Zenrinia.Spa.State.Docs;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentsUpload
{
    public sealed partial class DocumentsUploadDialog : ComponentBase, IAsyncDisposable
    {
        private class AttachmentItem
        {
            public long IdDocument { get; set; }
            public long? IdAttachmentCategory { get; set; }
            public string Name { get; set; } = string.Empty;
            public string Category { get; set; } = string.Empty;
            public string Date { get; set; } = string.Empty;
        }

        private class AttachmentFileAdded
        {
            public long IdDocument { get; set; }
            public FileInfo File { get; set; }
        }

        private const string InputFileId = "documents-upload-dialog__file-input";
        private const string DropZoneId = "documents-upload-dialog__drop-zone";
        /// <summary>
        /// Stored without the leading dot and in lower case; IsSupportedFile normalizes the
        /// extension to match.
        /// </summary>
        private static readonly IEnumerable<string> SupportedFileExtensions = new[] { "pdf", "doc", "docx", "xls", "xlsx", "jpg", "jpeg", "png", "odt", "ods", "txt" };
        /// <summary>
        /// 10 × 1024 × 1024 = 10,485,760 bytes; a file of exactly this size passes, one byte more
        /// is rejected.
        /// </summary>
        private const long MaxFileSizeBytes = 10 * 1024 * 1024;

        /// <summary>
        /// Holds the items still waiting to upload, keyed by ReferenceId; each entry is removed as
        /// its upload starts, and an empty queue ends the run.
        /// </summary>
        private readonly Dictionary<string, DocumentUploadItem> _uploadQueue = new();

        /// <summary>
        /// The drop zone script needs the rendered elements, so Show only sets this flag and the
        /// creation happens in OnAfterRenderAsync.
        /// </summary>
        private bool _initFileDropZoneAfterRender;

        private FileDropZoneInteropInstance _fileDropZone;
        /// <summary>
        /// Holds one file's uploader; the previous one is disposed at the start of each queue pass.
        /// </summary>
        private FileUploaderInteropInstance _fileUploader;

        [Inject]
        public ILogger<DocumentsUploadDialog> Logger { get; set; }

        [Inject]
        private IAppCommonsService Commons { get; set; }

        [Inject]
        private IDocumentRpc DocumentRpc { get; set; }

        [Inject]
        private IJsInteropObjectsFactoryService JsInteropObjectsFactory { get; set; }

        [Inject]
        private DocumentCategoriesSharedStateService DocumentCategoriesState { get; set; }

        protected override void OnInitialized()
        {
            // Kept for the component's lifetime and removed in DisposeAsync.
            JsInteropEventsHub.SubscribeOnFileUploadingEvent(HandleUploadProgress);
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            if (_initFileDropZoneAfterRender)
            {
                // Cleared before the await so that a render during creation does not start a
                // second drop zone.
                _initFileDropZoneAfterRender = false;
                _fileDropZone = await JsInteropObjectsFactory.CreateFileDropZoneAsync(DropZoneId, InputFileId);
            }
        }

        /// <summary>
        /// Checked only between files, so the file already uploading is not stopped.
        /// </summary>
        private bool CancelUpload { get; set; }

        private bool IsUploading { get; set; }

        private int CurrentUploadingFileNumber { get; set; } = 0;

        /// <summary>
        /// Every assignment keeps this at 1 or more.
        /// </summary>
        private int TotalUploadingFileNumber { get; set; } = 1;

        private string ProgressDescription { get; set; } = string.Empty;

        private bool IsVisible { get; set; }

        private List<DocumentUploadItem> Documents { get; set; } = new List<DocumentUploadItem>();

        private IEnumerable<LongValueLabel> DocumentCategories { get; set; } = Enumerable.Empty<LongValueLabel>();

        private long? IdSelectedDocumentCategory { get; set; }

        private void ValidateDocument(DocumentUploadItem doc)
        {
            // The format check runs first and returns early, so a file failing both checks reports
            // only the format error.
            doc.IsValid = true;

            // A name without an extension yields an empty string, which matches no supported type
            // and is rejected.
            string extension = Path.GetExtension(doc.Title);
            if (!IsSupportedFile(extension))
            {
                doc.IsValid = false;
                doc.State = UploadingState.Error;
                doc.UploadError = AppStrings.DocumentsUploadDialog_UnsupportedFileFormat;
                return;
            }

            if (doc.Size > MaxFileSizeBytes)
            {
                doc.IsValid = false;
                doc.State = UploadingState.Error;
                string maxSizeDesc = UtilFormat.BinarySizeDescription(MaxFileSizeBytes);
                doc.UploadError = string.Format(AppStrings.DocumentsUploadDialog_FileSizeGreaterThanMaximum, maxSizeDesc);
            }
        }

        private void HandleInputFileOnChange(InputFileChangeEventArgs e)
        {
            // Each selection replaces the previous list instead of adding to it.
            Documents.Clear();

            var documents = new List<DocumentUploadItem>();

            int index = -1;
            // FileIndex records the file's position in the input element's list before sorting;
            // the uploader uses it to find the file in the input. More than 300 files makes
            // GetMultipleFiles throw.
            foreach (var file in e.GetMultipleFiles(300))
            {
                index++;
                var doc = new DocumentUploadItem(file.Name)
                {
                    FileIndex = index,
                    Size = file.Size,
                    State = UploadingState.Waiting
                };

                ValidateDocument(doc);

                documents.Add(doc);
            }

            // Sorting by title changes list order only; FileIndex still points to the original
            // position in the input.
            Documents = documents
                .OrderBy(o => o.Title)
                .ToList();
        }

        private void HandleRemoveDocumentRequested(DocumentUploadItem document)
        {
            // Events for an item removed while uploading later find no match in
            // HandleUploadProgress.
            Documents.Remove(document);
            StateHasChanged();
        }

        private void HandleUploadSingleDocumentRequested(DocumentUploadItem document)
        {
            // A single upload replaces whatever was queued.
            _uploadQueue.Clear();
            _uploadQueue.Add(document.ReferenceId, document);

            ProcessUploadQueueAsync();
        }

        /// <summary>
        /// Called by the events hub for each progress or state event of the current file.
        /// </summary>
        private async void HandleUploadProgress(UploadingEventArgs args)
        {
            // No item in Documents may have this ReferenceId. That can happen if an
            // item is removed or the list is cleared while its upload event is still arriving.
            var doc = Documents.Where(o => o.ReferenceId == args.ReferenceId)
                               .SingleOrDefault();
            if (doc == null)
            {
                // Even when the item is gone, a terminal state must still advance the queue,
                // otherwise the remaining files would never start.
                if (args.State == UploadingState.Error || args.State == UploadingState.Cancelled || args.State == UploadingState.Uploaded)
                {
                    await ProcessUploadQueueAsync();
                }
                return;
            }

            // Byte counts are taken only while uploading, and only when changed, to avoid
            // redundant renders.
            if (args.State == UploadingState.Uploading && doc.Uploaded != args.Loaded)
            {
                doc.Uploaded = args.Loaded;
                StateHasChanged();
            }

            if (doc.State != args.State)
            {
                doc.State = args.State;

                //O único estado que ativa o método HandleUploadProgress fora de uma thread gerenciada (evento disparado no lado JS da aplicação)
                //é o (UploadingState.Uploaded). Todos os demais estados disparados fora da thread gerenciada são ignorados e tratados (caso se aplique)
                //na thread gerenciada do método ProcessUploadQueueAsync. Se por alguma eventualidade o método UploadFileAsync (chamado pelo método ProcessUploadQueueAsync)
                //não configure ou faça uma tratativa correta, o estado pode ficar configurado no estado (UploadingState.Uploaded) e isso vai causar problemas no processamento.
                //Já foram realizadas uma série de testes no método UploadFileAsync, mas é bom ficar o alerta caso algum problema aconteça nesta area com uma nova alteração no código

                if (args.State == UploadingState.Error)
                {
                    doc.UploadError = args.Status;
                }
                else if (args.State == UploadingState.Uploaded)
                {
                    // Forces 100% even if the last progress event reported fewer bytes than the
                    // size.
                    doc.Uploaded = doc.Size;
                }
                StateHasChanged();
            }

            //Só vamos finalizar o processo após a confirmação do upload pelo backend
            if (args.State == UploadingState.Uploaded)
            {
                try
                {
                    // Builds a one-element sequence holding the id the backend reserved for this
                    // file in UploadFileAsync.
                    var docs = Enumerable.Repeat(doc.UploadData.IdDocumentReserved, 1);
                    var confirmRst = await DocumentRpc.ConfirmDocumentsUploadAsync(Commons.AppContext.IdCompany, IdSelectedDocumentCategory, docs);
                    // A failure applying document rules keeps the Uploaded state and only adds a
                    // warning.
                    if (confirmRst.ErrorApplyingDocumentRules)
                    {
                        doc.UploadWarning = AppStrings.DocumentsUploadDialog_ErrorApplyingRules;
                    }
                }
                catch (Exception ex)
                {
                    // A confirmation exception turns the finished upload into an error for this
                    // item.
                    doc.State = UploadingState.Error;
                    doc.UploadError = AppStrings.DocumentsUploadDialog_DocumentConfirmationFailed;
                    Logger.LogError(ex, "Error confirming document upload.");
                }
            }

            // Error, Cancelled and Uploaded are terminal for the current file, so the next queued
            // file is started.
            if (args.State == UploadingState.Error || args.State == UploadingState.Cancelled || args.State == UploadingState.Uploaded)
            {
                ProcessUploadQueueAsync();
            }
        }

        private void HandleRemoveAllClicked()
        {
            Documents.Clear();
        }

        private void HandleCancelUploadClicked()
        {
            CancelUpload = true;
        }

        private void OnCloseClicked()
        {
            Hide();
        }

        private void HandleUploadAllClicked()
        {
            _uploadQueue.Clear();

            // Invalid and already uploaded items are skipped, so running it again retries only the
            // errored or cancelled ones.
            var docs = Documents.Where(doc => doc.IsValid && doc.State != UploadingState.Uploaded).ToArray();
            if (docs.Length == 0)
            {
                return;
            }

            foreach (var doc in docs)
            {
                _uploadQueue.Add(doc.ReferenceId, doc);
            }

            ProcessUploadQueueAsync();
        }

        private bool IsSupportedFile(string extension)
        {
            // Accepts the extension with or without its dot, e.g. ".PDF" becomes "pdf".
            if (extension.StartsWith("."))
            {
                extension = extension.Substring(1);
            }

            extension = extension.ToLower();

            return SupportedFileExtensions.Contains(extension);
        }

        private async Task ProcessUploadQueueAsync()
        {
            Logger.LogInformation("Process upload queue...");

            // Only one uploader exists at a time; the finished file's instance is released before
            // the next starts.
            if (_fileUploader != null)
            {
                await _fileUploader.DisposeAsync();
                _fileUploader = null;
            }

            // Counters are set only on the first pass of a run: with 3 queued files the total is 3
            // and the current number goes 1, 2, 3 on later passes.
            if (!IsUploading)
            {
                IsUploading = true;
                CurrentUploadingFileNumber = 0;
                TotalUploadingFileNumber = Math.Max(_uploadQueue.Count, 1);
            }

            // The run is finished; counters return to their idle values.
            if (_uploadQueue.Count == 0)
            {
                //Processo concluido
                CancelUpload = false;
                IsUploading = false;
                CurrentUploadingFileNumber = 1;
                TotalUploadingFileNumber = 1;
                ProgressDescription = string.Empty;
                StateHasChanged();
                return;
            }

            // Cancelling stops before the next file; its entries stay in the queue until the next
            // upload request clears it.
            if (CancelUpload)
            {
                CancelUpload = false;
                IsUploading = false;
                CurrentUploadingFileNumber = 0;
                TotalUploadingFileNumber = 1;
                ProgressDescription = string.Empty;
                StateHasChanged();
                return;
            }

            var uploadKeyAndItem = _uploadQueue.First();
            CurrentUploadingFileNumber++;
            ProgressDescription = uploadKeyAndItem.Value.Title;

            // The entry is removed before the upload awaits, so a re-entrant pass cannot pick the
            // same file twice.
            _uploadQueue.Remove(uploadKeyAndItem.Key);

            StateHasChanged();

            try
            {
                await UploadFileAsync(uploadKeyAndItem.Value);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error starting document upload.");
                uploadKeyAndItem.Value.State = UploadingState.Error;
                uploadKeyAndItem.Value.UploadError = ex.Message;
                // A failed start produces no JS event, so the queue is advanced here directly.
                await ProcessUploadQueueAsync();
            }
        }

        /// <summary>
        /// Asks the backend for upload data for this one file, expecting exactly one document back
        /// (otherwise Single throws and the caller marks the item as failed). The data is stored on
        /// the item so HandleUploadProgress can later confirm its reserved id. The uploader is tied
        /// to the input element, the file index and the ReferenceId, and the result arrives through
        /// the events hub.
        /// </summary>
        private async Task UploadFileAsync(DocumentUploadItem document)
        {
            //Upload do arquivo
            var filesToUpload = new List<FileToUploadDTO>();
            var fileToUpload = new FileToUploadDTO
            {
                Name = document.Title,
                Size = document.Size
            };
            filesToUpload.Add(fileToUpload);

            var uploadDataDto = await DocumentRpc.CreateDocumentsUploadDataAsync(Commons.AppContext.IdCompany, filesToUpload);
            var uploadData = uploadDataDto.Documents.Single();
            document.UploadData = uploadData;

            _fileUploader = await JsInteropObjectsFactory.CreateUploaderAsync(InputFileId,
                                                                              document.FileIndex,
                                                                              uploadDataDto.PostUri,
                                                                              uploadData.SourceFileName,
                                                                              uploadData.PostHttpHeaders,
                                                                              document.ReferenceId);
            await _fileUploader.UploadAsync();
        }

        private void Hide()
        {
            // Dropping the list means later events for its items find no match.
            Documents = new List<DocumentUploadItem>();
            IsVisible = false;
            StateHasChanged();
        }

        public async void Show()
        {
            Documents = new List<DocumentUploadItem>();
            IsUploading = false;
            _uploadQueue.Clear();
            TotalUploadingFileNumber = 1;
            CurrentUploadingFileNumber = 0;
            IsVisible = true;

            // The drop zone is created after the render this visibility change causes.
            _initFileDropZoneAfterRender = true;

            var categories = await DocumentCategoriesState.GetEntitiesAsync();
            DocumentCategories = categories.ToValueLabels();

            // Re-renders after the categories load, since the await may finish after the first
            // render.
            StateHasChanged();
        }

        public async ValueTask DisposeAsync()
        {
            // Unsubscribing first stops events from arriving while the drop zone is released.
            JsInteropEventsHub.UnsubscribeOnFileUploadingEvent(HandleUploadProgress);
            if (_fileDropZone != null)
            {
                await _fileDropZone.DisposeAsync();
            }
        }
    }
}
