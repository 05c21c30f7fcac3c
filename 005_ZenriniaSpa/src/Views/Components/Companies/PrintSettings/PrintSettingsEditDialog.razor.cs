/*
 * Renders a modal Blazor dialog by hand through BuildRenderTree for editing the current company's
 * print settings and logo. Show loads the settings and the logo download URL, then makes the
 * dialog visible; until then the component renders nothing. The form edits a
 * PrintSettingsEditDialogModel: the checkbox writes straight into its DTO, picking an image stores
 * resized PNG bytes plus a data-URL preview, and the remove button clears both and marks the logo
 * as removed. On OK the dialog validates, then SaveCompanyDataAsync deletes the stored logo if it
 * was removed or replaced, uploads any new image and saves the settings. Cancel closes directly,
 * or after a confirmation when the form reports changes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Dto.Company;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Facade.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application.Attachments;
using Zenrinia.Spa.Rpc.Companies.Company;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using FluentValidation;
using System;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Companies.PrintSettings;

public class PrintSettingsEditDialog : ComponentBase
{
    /// <summary>
    /// Set on the first OnAfterRender, so the focus request is sent once for the component's
    /// lifetime rather than after every re-render.
    /// </summary>
    private bool _defaultFocusSet;
    /// <summary>
    /// Starts as an empty model; SetupModelAsync replaces it with one built from the loaded
    /// settings each time Show runs.
    /// </summary>
    private PrintSettingsEditDialogModel Model { get; set; } = new();


    [Inject] private IUrlService UrlService { get; set; } = default!;
    [Inject] private IAppConfiguration AppConfiguration { get; set; } = default!;
    [Inject] private IAppCommonsService AppCommons { get; set; } = default!;
    [Inject] private IdProviderService IdProvider { get; set; } = default!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = default!;
    [Inject] private ClockingTerminalsSharedStateService ClockingTerminalsState { get; set; } = default!;
    [Inject] private CompaniesSharedStateService CompaniesState { get; set; } = default!;
    [Inject] private CustomConfigurationsSharedStateService CustomConfigurationsState { get; set; } = default!;
    [Inject] private ClockingCustomFormatsSharedStateService ClockingCustomFormatState { get; set; } = default!;
    [Inject] private ICompanyRpc CompanyRpc { get; set; } = default!;
    [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; } = default!;
    [Inject] private DomainSharedStateService DomainState { get; set; } = default!;
    [Inject] private IAttachmentFacadeService AttachmentFacade { get; set; } = default!;
    [Inject] private IAttachmentRpc AttachmentRpc { get; set; } = default!;
    /// <summary>
    /// Passed to InputFile as HTML attributes, so the browser's picker offers only PNG and JPEG
    /// files.
    /// </summary>
    private Dictionary<string, object> InputFileAttributes { get; set; } = new() { { "accept", "image/png, image/jpg, image/jpeg" } };

    private bool IsVisible { get; set; } = false;

    /// <summary>
    /// Assigned by the component reference capture in BuildFormContent, so it is set only once the
    /// form has rendered, which happens only while the dialog is visible.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = default!;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", true);
        }
    }

    /// <summary>
    /// Clears the preview and any picked image. The stored attachment is deleted at save time, driven by the
    /// CompanyLogoRemoved flag.
    /// </summary>
    public void OnRemoveCompanyLogoButtonClicked()
    {
        Model.NewCompanyLogoImageData = null;
        Model.CompanyLogoImageUri = string.Empty;
        Model.CompanyLogoRemoved = true;
    }

    public async Task OnImageLoad(InputFileChangeEventArgs inputFileChangeEventArgs)
    {
        // The browser resizes the image to fit within 1600×600 and converts it to PNG before
        // upload, which matches the PNG data URL that the model builds.
        var imageFile = await inputFileChangeEventArgs.File.RequestImageFileAsync("image/png", 1600, 600);

        Model.NewCompanyLogoImageFileName = imageFile.Name;
        // Reading more than 10 MB makes the stream throw, so an oversized image never reaches the
        // model.
        using var imageStream = imageFile.OpenReadStream(1024 * 1024 * 10);
        using var ms = new MemoryStream();
        await imageStream.CopyToAsync(ms);

        // Going through the property setter also builds the data-URL preview, so HasCompanyLogo
        // becomes true and the remove button appears.
        Model.NewCompanyLogoImageData = ms.ToArray();

        StateHasChanged();
    }

    private void HandleCopyPortalUrlButtonClicked()
    {
        var elementId = IdProvider.GetId("portal-url-input");
        CommonsJs.CopyToClipboard(elementId);
        AppCommons.ApplicationStateFacade.ShowToastSuccess(AppStrings.Alert_TextCopied);
    }

    /// <summary>
    /// Invalid input stops here and leaves the dialog open. A non-null result from
    /// RunWaitAndCatchAsync also keeps the dialog open, so it closes as Saved only after a save
    /// that returns null.
    /// </summary>
    private async void ConfirmDialog()
    {
        if (!Validator.Context.Validate())
            return;

        if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, SaveCompanyDataAsync) is not null)
            return;

        Close(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // Unmodified forms close at once; otherwise the close runs only if the user confirms
        // discarding changes.
        if (!Validator.Context.IsModified())
            Close(DialogClosedResult.Cancel);
        else
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => Close(DialogClosedResult.Cancel));
    }

    private async Task SaveCompanyDataAsync()
    {
        // The stored logo is deleted both when the user removed it and when a new image replaces
        // it, and this happens before the upload below.
        if (Model.CompanyLogoRemoved || Model.NewCompanyLogoImageData?.Any() == true)
        {
            await AttachmentRpc.DeleteSingleAttachmentByStoreKeyAndTargetTypeAsync(
                AppCommons.AppContext.IdCompany,
                Attachment.CreateStoreKeyForCompanyLogo(AppCommons.AppContext.IdCompany),
                AttachmentTargetType.CompanyConfiguration);
        }

        // Uploads only non-empty image bytes; removing the logo without picking another leaves no
        // logo stored.
        if (Model.NewCompanyLogoImageData?.Any() == true)
        {
            await AttachmentFacade.UploadCompanyLogoAsync(AppCommons.AppContext.IdCompany, Model.NewCompanyLogoImageFileName,
                Model.NewCompanyLogoImageData);
        }

        // Saved last and on every confirm, whether or not the logo changed.
        await CompanyRpc.SavePrintSettingsAsync(AppCommons.AppContext.IdCompany, Model.PrintSettings);
    }

    #region IBaseDialog
    /// <summary>
    /// Closing only hides the dialog; the component stays alive, and a later Show reloads fresh
    /// data.
    /// </summary>
    private void Close(DialogClosedResult reason)
    {
        Hide();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    private async Task SetupModelAsync()
    {
        // Each Show rebuilds the model from the server, so edits that were cancelled earlier do
        // not carry over.
        var IdCompany = AppCommons.AppContext.IdCompany;
        var printSettings = await CompanyRpc.GetPrintSettingsAsync(IdCompany);
        // The checkbox mutates this copy rather than the object that GetPrintSettingsAsync
        // returned.
        printSettings = printSettings.ShallowCopy();
        Model = new PrintSettingsEditDialogModel(printSettings);
        // Any failure while looking up the logo is swallowed, so the dialog still opens, just
        // without a preview.
        try
        {
            var companyLogoUri = await AttachmentRpc.GetAttachmentDownloadUrlByStoreKeyAsync(
                                                     IdCompany,
                                                     Attachment.CreateStoreKeyForCompanyLogo(IdCompany), AttachmentTargetType.CompanyConfiguration);
            if (!string.IsNullOrWhiteSpace(companyLogoUri))
            {
                Model.CompanyLogoImageUri = companyLogoUri;
            }
        }
        catch { }
    }

    public async void Show()
    {
        // Loading runs under the app's wait and catch handling; the dialog is then shown even if
        // the load did not complete.
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            await SetupModelAsync();
        });
        IsVisible = true;
        StateHasChanged();
    }
    #endregion

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing is emitted while hidden, so the window, form and validator exist only between
        // Show and Close.
        if (!IsVisible)
            return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-print-settings-edit-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(5, MainStrings.PrintSettingsEditDialog_Title);
        }));
        // Window body: the edit form followed by the OK and Cancel buttons.
        builder.AddAttribute(6, "Content", (RenderFragment)BuildWindowContent);
        builder.CloseComponent();
    }

    private void BuildWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(7);
        builder.AddAttribute(8, "Model", (object)Model);
        builder.AddAttribute(9, "ChildContent", (RenderFragment)BuildFormContent);
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(45);
        // OK runs ConfirmDialog, and Cancel runs CancelDialog, which may ask for confirmation
        // first.
        builder.AddAttribute(46, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(47, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    private void BuildFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(10);
        // Captures the rendered validator instance so ConfirmDialog and CancelDialog can call
        // Validate and IsModified on its context.
        builder.AddComponentReferenceCapture(11, component => Validator = (AsFluentValidator)component);
        builder.CloseComponent();

        builder.OpenElement(13, "fieldset");
        builder.AddAttribute(14, "class", "as-print-settings-edit-dialog__form grid-form");

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "as-print-settings-edit-dialog__company-logo-centered");
        builder.OpenComponent<AsCheckBox>(17);
        builder.AddAttribute(18, "Label", MainStrings.PrintSettingsEditDialog_CompanyLogoCentered);
        builder.AddAttribute(19, "Value", Model.PrintSettings.CompanyLogoCentered);
        // Writes straight into the copied DTO, so the value is saved only if the user confirms.
        builder.AddAttribute(20, "ValueChanged", EventCallback.Factory.Create<bool>(this, value =>
        {
            Model.PrintSettings.CompanyLogoCentered = value;
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "as-print-settings-edit-dialog__company-logo");

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "as-print-settings-edit-dialog__company-logo-header");

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "as-print-settings-edit-dialog__company-logo-input");
        builder.OpenElement(28, "label");
        builder.AddContent(29, AppStrings.CompanyLogo);
        builder.CloseElement();
        builder.OpenComponent<InputFile>(31);
        // Each file selection runs OnImageLoad, which replaces any previously picked image.
        builder.AddAttribute(32, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnImageLoad));
        builder.AddAttribute(33, "AdditionalAttributes", (IDictionary<string, object>)InputFileAttributes);
        builder.CloseComponent();
        builder.CloseElement();

        // Shown when there is a preview, whether that is the stored logo's URL or a newly picked
        // image.
        if (Model.HasCompanyLogo)
        {
            builder.OpenComponent<AsButton>(34);
            builder.AddAttribute(35, "IconClass", "fas fa-trash-alt as-color-danger");
            builder.AddAttribute(36, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnRemoveCompanyLogoButtonClicked));
            builder.AddAttribute(37, "ChildContent", (RenderFragment)(buttonBuilder =>
            {
                buttonBuilder.AddContent(38, AppStrings.Commons_RemoveImage);
            }));
            builder.CloseComponent();
        }

        builder.CloseElement();

        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "as-print-settings-edit-dialog__company-logo-img");
        builder.OpenElement(42, "img");
        // Either the download URL from SetupModelAsync or the data URL built by
        // NewCompanyLogoImageData; empty after removal.
        builder.AddAttribute(43, "src", Model.CompanyLogoImageUri);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }
}

/// <summary>
/// Dialog state: the print settings DTO being edited plus logo bytes, file name, preview URI and a
/// removal flag.
/// </summary>
public class PrintSettingsEditDialogModel
{
    private byte[]? _newCompanyLogoImageData;

    public string NewCompanyLogoImageFileName { get; set; } = string.Empty;
    public string CompanyLogoImageUri { get; set; } = string.Empty;
    private readonly PrintSettingsDTO _printSettings;

    public PrintSettingsEditDialogModel() { _printSettings = new PrintSettingsDTO(); }

    public PrintSettingsEditDialogModel(PrintSettingsDTO printSettings) { _printSettings = printSettings; }

    public PrintSettingsDTO PrintSettings => _printSettings!;

    public byte[]? NewCompanyLogoImageData
    {
        get
        {
            return _newCompanyLogoImageData;
        }
        // Keeps CompanyLogoImageUri in step with the bytes: null clears it, and bytes {1, 2, 3}
        // give "data:image/png;base64,AQID". The MIME type is always PNG.
        set
        {
            try
            {
                _newCompanyLogoImageData = value;
                if (value is null)
                {
                    CompanyLogoImageUri = string.Empty;
                }
                else
                {
                    var base64 = Convert.ToBase64String(value);
                    CompanyLogoImageUri = "data:image/png;base64," + base64;
                }
            }
            catch
            {
                // If encoding fails, both the bytes and the preview are reset so they never
                // disagree.
                _newCompanyLogoImageData = null;
                CompanyLogoImageUri = string.Empty;
            }
        }
    }

    /// <summary>
    /// Set by the remove button and not cleared until Show builds a new model; a true value makes
    /// the save delete the stored logo.
    /// </summary>
    public bool CompanyLogoRemoved { get; set; }
    /// <summary>
    /// Derived only from the preview URI, so it follows both a loaded logo and a newly picked one.
    /// </summary>
    public bool HasCompanyLogo => !string.IsNullOrEmpty(CompanyLogoImageUri);
}

public class PrintSettingsEditDialogModelValidator : AbstractValidator<PrintSettingsEditDialogModel>
{
}
