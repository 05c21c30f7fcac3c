/*
 * Dialog for attaching a single file at a time to a company record, with an optional category. The
 * file is posted straight to a storage URL, and each upload is then recorded through RPC. Show
 * stores the context (company, store key, target type, close callback), resets session state,
 * filters categories and makes the dialog visible. On select, the server is asked for per-file
 * upload data, which is kept by file name. On upload, that data's headers are added to the
 * request. On success, the file's attachment candidate is saved and collected. Closing through the
 * button hands the collected attachments to the callback and clears the session.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application.Attachments;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.Blazor.Components.Upload;
using Telerik.Blazor.Components.Common.Upload;

namespace Zenrinia.Spa.Views.Components.Application.Dialogs;

public class UploadAttachmentsDialog : ComponentBase
{
	#region private

	/// <summary>
	/// Passed to TelerikUpload as AllowedExtensions.
	/// </summary>
	private readonly List<string> _supportedFileExtensions = new()
	{
		".pdf", ".doc", ".docx", ".xls", ".xlsx", ".jpg", ".jpeg", ".png", ".odt", ".ods", ".txt", ".rtf", ".csv", ".zip", ".7z",
		".rar", ".gzip"
	};

	private const int MAX_FILE_SIZE_MB = 5;
	/// <summary>
	/// 5 * 1024 * 1024 = 5,242,880 bytes, passed as the uploader's MaxFileSize.
	/// </summary>
	private const int MAX_FILE_SIZE = MAX_FILE_SIZE_MB * 1024 * 1024;

	/// <summary>
	/// Set by Show, possibly to null, and invoked by OnCloseClicked with the attachments saved in
	/// this session.
	/// </summary>
	private Func<IEnumerable<Attachment>, Task>? _closeCallback;

	private long _idCompany;
	private string _attachmentStoreKey = string.Empty;
	private AttachmentTargetType _targetType;

	/// <summary>
	/// Keyed by file name. It is filled in OnSelectHandler from the server reply, read in
	/// OnUploadHandler for request headers and in OnSuccessHandler for the candidate to save, and
	/// emptied by OnCancelHandler per file and by Show and OnCloseClicked as a whole.
	/// </summary>
	private readonly Dictionary<string, AttachmentUploadData> _uploadDataByFileName = new();

	/// <summary>
	/// Collects the attachments returned by SaveAttachmentAsync until the dialog is closed through
	/// OnCloseClicked or reopened with Show.
	/// </summary>
	private readonly List<Attachment> _savedAttachments = new();

	[Inject] private ILogger<UploadAttachmentsDialog> Logger { get; set; } = null!;
	[Inject] private IAttachmentRpc AttachmentRpc { get; set; } = null!;

	[Inject] private IdProviderService IdProvider { get; set; } = null!;
	[Inject] private AttachmentCategoriesStateService AttachmentCategoriesState { get; set; } = null!;

	[Inject] private IAppConfiguration AppConfiguration { get; set; } = null!;

	private bool IsVisible { get; set; }

	#endregion

	#region private properties

	private List<string> AllowedExtensions => _supportedFileExtensions;

	/// <summary>
	/// Uses UploadBaseUrl unless it is null or whitespace, in which case it falls back to
	/// S3BaseUrl. For example, an UploadBaseUrl of "" posts to S3BaseUrl.
	/// </summary>
	private string PostUrl => string.IsNullOrWhiteSpace(AppConfiguration.UploadBaseUrl)
		? AppConfiguration.S3BaseUrl!
		: AppConfiguration.UploadBaseUrl!;

	private IEnumerable<ValueLabelItem> AttachmentCategories { get; set; } = Array.Empty<ValueLabelItem>();
	/// <summary>
	/// Any value of 0 or less is sent to the server as "no category".
	/// </summary>
	private long IdAttachmentCategorySelected { get; set; }

	#endregion

	#region event handlers

	/// <summary>
	/// The callback receives the same list instance that is cleared right after it returns control.
	/// Any code in the callback that runs after its first await therefore sees an empty list,
	/// unless the callback copies or enumerates it first.
	/// </summary>
	private void OnCloseClicked()
	{
		Hide();
		_closeCallback?.Invoke(_savedAttachments);
		_savedAttachments.Clear();
		_uploadDataByFileName.Clear();
	}

	private async Task OnSelectHandler(UploadSelectEventArgs args)
	{
		if (args.Files.Count == 0)
			return;

		// If any selected name is already pending, the whole selection is cancelled and no upload
		// data is requested. For example, selecting "a.pdf" again after it was selected earlier
		// cancels that selection.
		foreach (UploadFileInfo fileInfo in args.Files) // Chequear si hay algún fichero que se haya subido anteriormente, no puedo subir el mismo fichero dos veces
		{
			if (_uploadDataByFileName.ContainsKey(fileInfo.Name))
			{
				args.IsCancelled = true;
				return;
			}
		}

		// Turns the dropdown's "no selection" state (0 or less) into null for the request.
		long? idAttachmentCategory = IdAttachmentCategorySelected <= 0 ? null : IdAttachmentCategorySelected;

		// Get upload data from server and save it in _uploadDataByFileName
		GetAttachmentsUploadDataArgs addAttachmentsArgs = new()
		{
			AttachmentStoreKey = _attachmentStoreKey, IdAttachmentCategory = idAttachmentCategory, IdCompany = _idCompany, TargetType = _targetType
		};

		foreach (UploadFileInfo fileInfo in args.Files)
		{
			addAttachmentsArgs.Files.Add(new UploadFileDto() { FileName = fileInfo.Name, FileSize = fileInfo.Size });

			Logger.LogInformation("Selected for upload'{Name}'.", fileInfo.Name);
		}

		// Entries are stored under the FileName the server returns, so it must equal
		// UploadFileInfo.Name for the upload and success handlers to find them. A repeated name
		// overwrites the earlier entry.
		GetAttachmentsUploadDataResult getAttachmentsUploadDataResult = await AttachmentRpc.GetAttachmentsUploadDataAsync(addAttachmentsArgs);

		foreach (AttachmentUploadData data in getAttachmentsUploadDataResult.AttachmentsData)
		{
			_uploadDataByFileName[data.FileName] = data;
		}
	}

	/// <summary>
	/// Dropping the entry lets a file with the same name be selected again.
	/// </summary>
	private void OnCancelHandler(UploadCancelableEventArgs args)
	{
		foreach (UploadFileInfo fileInfo in args.Files)
		{
			_uploadDataByFileName.Remove(fileInfo.Name);
			Logger.LogInformation("Cancelled upload file '{Name}'.", fileInfo.Name);
		}
	}

	private async Task OnSuccessHandler(UploadSuccessEventArgs args)
	{
		if (args.Operation != UploadOperationType.Upload) // Process only when the file it's uploaded. Don't  process when the file it's removed for example
			return;

		if (args.Files.Count == 0)
			return;

		foreach (UploadFileInfo fileInfo in args.Files)
		{
			// A file with no stored upload data is not saved, but it is still logged as confirmed.
			if (_uploadDataByFileName.TryGetValue(fileInfo.Name, out AttachmentUploadData? data))
			{
				// Save attachment to database
				Attachment savedAttachment = await AttachmentRpc.SaveAttachmentAsync(data.AttachmentCandidate);
				_savedAttachments.Add(savedAttachment);
			}

			Logger.LogInformation("Confirmed upload attachment '{Name}'.", fileInfo.Name);
		}
	}
	private void OnErrorHandler(UploadErrorEventArgs args)
	{
		Logger.LogError("Upload error: {RequestStatusText}", args.Request.StatusText);
	}

	/// <summary>
	/// Runs before the file is posted. It copies each file's server-supplied headers into the
	/// request data. If any file has no upload data, the whole upload is cancelled at that point.
	/// </summary>
	private void OnUploadHandler(UploadEventArgs args)
	{
		Logger.LogInformation("Upload {FilesCount} files.", args.Files.Count);

		if (args.Files.Count == 0)
			return;

		foreach (UploadFileInfo fileInfo in args.Files)
		{
			if (_uploadDataByFileName.TryGetValue(fileInfo.Name, out AttachmentUploadData? fileUploadData) == false) // Obtenemos el token que tenemos que poner en la petición http
			{
				Logger.LogError("Can not find upload data for file '{Name}'. Upload operation cancelled.", fileInfo.Name);
				args.IsCancelled = true;
				return;
			}

			foreach (var entry in fileUploadData.PostHttpHeaders)
			{
				args.RequestData.Add(entry.Key, entry.Value); // Pasamos las cabeceras de autenticación para el S3 en la petición http
			}
		}
	}

	/// <summary>
	/// Builds one line per failed file, including the response status code, and logs them together
	/// as one error.
	/// </summary>
	public void OnError(UploadErrorEventArgs args)
	{
		string errorMessages = string.Empty;

		foreach (UploadFileInfo fileInfo in args.Files)
		{
			errorMessages += $"The request for file <strong>{fileInfo.Name}</strong> has failed with status code {args.Request.Status}.\r\n";
		}

		Logger.LogError("Upload error: {ErrorMessages}", errorMessages);
	}

	/// <summary>
	/// Only logs the removal. Entries in _uploadDataByFileName are kept, so a removed file name
	/// still counts as already selected in OnSelectHandler.
	/// </summary>
	private void OnRemoveHandler(UploadEventArgs args)
	{
		foreach (UploadFileInfo fileInfo in args.Files)
		{
			Logger.LogInformation("Removed file '{Name}'.", fileInfo.Name);
		}
	}

	#endregion

	#region index methods

	private void Hide()
	{
		IsVisible = false;
	}

	/// <summary>
	/// Expects the category state to be loaded already, which OnInitializedAsync does. A null
	/// idDefaultAttachmentCategory leaves the previous selection unchanged.
	/// </summary>
	public void Show(long idCompany, long? idDefaultAttachmentCategory, string attachmentStoreKey, AttachmentTargetType targetType,
		Func<IEnumerable<Attachment>, Task>? closeCallback)
	{
		_idCompany = idCompany;
		_attachmentStoreKey = attachmentStoreKey;
		_targetType = targetType;
		_closeCallback = closeCallback;

		_savedAttachments.Clear();
		_uploadDataByFileName.Clear();

		if (idDefaultAttachmentCategory.HasValue)
		{
			IdAttachmentCategorySelected = idDefaultAttachmentCategory.Value;
		}

		// Only categories with the dialog's target type are offered, sorted by name. Each is
		// wrapped as ValueLabelItem(Id, Name, item) to match the dropdown's Value and Label
		// fields.
		AttachmentCategories = AttachmentCategoriesState.State.AttachmentCategories.Values
			.Where(o => o.TargetType == targetType)
			.OrderBy(o => o.Name)
			.Select(o => new ValueLabelItem(o.Id, o.Name, o))
			.ToArray();

		IsVisible = true;

		// Show is called from outside this component's own event handlers, so a render has to be
		// requested explicitly.
		StateHasChanged();
	}

	#endregion

	#region rendering

	// Show reads the categories synchronously, so they are loaded when the dialog is created.
	protected override async Task OnInitializedAsync() => await AttachmentCategoriesState.LoadAttachmentCategoriesAsync();

	/// <summary>
	/// Nothing is rendered while hidden, so each Show builds a new window and upload component.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (!IsVisible)
			return;

		builder.OpenComponent<TelerikWindow>(0);
		builder.AddAttribute(1, "Width", "400px");
		builder.AddAttribute(2, "Height", "");
		builder.AddAttribute(3, "Modal", true);
		builder.AddAttribute(4, "Class", "upload-attachments-dialog");
		builder.AddAttribute(5, "Visible", IsVisible);
		// Closing through the title-bar Close action only sets IsVisible. The callback is not
		// invoked, and the collections are kept until the next Show.
		builder.AddAttribute(6, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { IsVisible = value; }));
		builder.AddAttribute(7, "WindowTitle", (RenderFragment)(titleBuilder =>
		{
			titleBuilder.AddContent(8, AppStrings.UploadAttachmentsDialog_Title);
		}));
		builder.AddAttribute(9, "WindowActions", (RenderFragment)(actionsBuilder =>
		{
			actionsBuilder.OpenComponent<WindowAction>(10);
			actionsBuilder.AddAttribute(11, "Name", "Close");
			actionsBuilder.CloseComponent();
		}));
		builder.AddAttribute(12, "WindowContent", (RenderFragment)(contentBuilder =>
		{
			contentBuilder.OpenElement(13, "div");
			contentBuilder.AddAttribute(14, "class", "upload-attachments-dialog__container as-form");

			contentBuilder.OpenElement(15, "div");
			contentBuilder.AddAttribute(16, "class", "upload-attachments-dialog__categories");
			contentBuilder.OpenElement(17, "label");
			contentBuilder.AddAttribute(18, "for", IdProvider.GetId("cboAttachmentCategories"));
			contentBuilder.AddContent(19, AppStrings.UploadAttachmentsDialog_AssignToCategory);
			contentBuilder.CloseElement();
			contentBuilder.AddMarkupContent(20, "\r\n                    ");
			contentBuilder.OpenComponent<TelerikDropDownList<ValueLabelItem, long>>(21);
			contentBuilder.AddAttribute(22, "Id", IdProvider.GetId("cboAttachmentCategories"));
			contentBuilder.AddAttribute(23, "Data", AttachmentCategories);
			contentBuilder.AddAttribute(24, "DefaultText", AppStrings.Commons_NoCategory);
			contentBuilder.AddAttribute(25, "Width", "100%");
			contentBuilder.AddAttribute(26, "ValueField", "Value");
			contentBuilder.AddAttribute(27, "TextField", "Label");
			contentBuilder.AddAttribute(28, "Value", IdAttachmentCategorySelected);
			contentBuilder.AddAttribute(29, "ValueChanged", EventCallback.Factory.Create<long>(this, value => { IdAttachmentCategorySelected = value; }));
			// Supplies the bound-field expression that @bind-Value would generate, alongside Value
			// and ValueChanged.
			contentBuilder.AddAttribute(30, "ValueExpression", (Expression<Func<long>>)(() => IdAttachmentCategorySelected));
			contentBuilder.CloseComponent();
			contentBuilder.CloseElement();
			contentBuilder.AddMarkupContent(31, "\r\n                ");

			contentBuilder.OpenElement(32, "div");
			contentBuilder.AddAttribute(33, "class", "upload-attachments-dialog__uploader");
			contentBuilder.OpenElement(34, "label");
			contentBuilder.AddContent(35, AppStrings.Commons_Attachments);
			contentBuilder.CloseElement();
			contentBuilder.AddMarkupContent(36, "\r\n                    ");
			contentBuilder.OpenComponent<TelerikUpload>(37);
			// The file is posted to PostUrl in a form field named "file", with the headers added
			// by OnUploadHandler.
			contentBuilder.AddAttribute(38, "SaveUrl", PostUrl);
			contentBuilder.AddAttribute(39, "SaveField", "file");
			// Only one file can be chosen per selection.
			contentBuilder.AddAttribute(40, "Multiple", false);
			contentBuilder.AddAttribute(41, "MaxFileSize", (int?)MAX_FILE_SIZE);
			contentBuilder.AddAttribute(42, "AllowedExtensions", AllowedExtensions);
			contentBuilder.AddAttribute(43, "OnSelect", EventCallback.Factory.Create<UploadSelectEventArgs>(this, OnSelectHandler));
			contentBuilder.AddAttribute(44, "OnCancel", EventCallback.Factory.Create<UploadCancelEventArgs>(this, new Action<UploadCancelEventArgs>(OnCancelHandler)));
			contentBuilder.AddAttribute(45, "OnRemove", EventCallback.Factory.Create<UploadEventArgs>(this, new Action<UploadEventArgs>(OnRemoveHandler)));
			contentBuilder.AddAttribute(46, "OnSuccess", EventCallback.Factory.Create<UploadSuccessEventArgs>(this, OnSuccessHandler));
			contentBuilder.AddAttribute(47, "OnUpload", EventCallback.Factory.Create<UploadEventArgs>(this, new Action<UploadEventArgs>(OnUploadHandler)));
			contentBuilder.AddAttribute(48, "OnError", EventCallback.Factory.Create<UploadErrorEventArgs>(this, new Action<UploadErrorEventArgs>(OnErrorHandler)));
			contentBuilder.CloseComponent();
			contentBuilder.CloseElement();

			contentBuilder.CloseElement();
			contentBuilder.AddMarkupContent(49, "\r\n            ");
			contentBuilder.OpenComponent<CloseWindowButton>(50);
			// This button is the close path that reports saved attachments to the caller through
			// OnCloseClicked.
			contentBuilder.AddAttribute(51, "OnClick", EventCallback.Factory.Create(this, OnCloseClicked));
			contentBuilder.CloseComponent();
		}));
		builder.CloseComponent();
	}

	#endregion
}
