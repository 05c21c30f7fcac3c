/*
 * Lists the attachments of one item, lets the user download them, and, unless the dialog is
 * read-only, lets them delete attachments or add new ones. ShowAsync stores the company, target
 * and flags, loads the list through the attachment RPC and then makes the dialog visible. The add,
 * download and delete handlers all work on the same _attachments list, which BuildRenderTree turns
 * into table rows. Uploads go through a child upload dialog, which is rendered on every pass so
 * that its reference is always captured. Closing hides the window and then runs OnClosedCallback,
 * so the caller can read TagData and CurrentItemAttachments.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application.Attachments;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Application.Dialogs;

/// <summary>
/// Modal listing the attachments of one item (an employee, a course, an expense entry...): each
/// can be downloaded and, unless read-only, deleted, and new ones are added through the upload
/// dialog. <see cref="OnClosedCallback"/> runs once the dialog is closed.
/// </summary>
public sealed class AttachmentsManagementDialog : ComponentBase
{
    /// <summary>
    /// The single list behind both the rendered rows and CurrentItemAttachments. ShowAsync fills
    /// it, uploads append to it, and confirmed deletions remove from it.
    /// </summary>
    private readonly List<Attachment> _attachments = new();

    /// <summary>
    /// The company, target id and target type are kept from ShowAsync so that the upload dialog
    /// stores new files under the same item whose list is shown.
    /// </summary>
    private long _idCompany;
    private string _idTarget = string.Empty;
    private AttachmentTargetType _targetType;

    [Inject] private IAttachmentRpc AttachmentRpc { get; set; } = null!;

    [Inject] private IUrlService UrlService { get; set; } = null!;

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;

    [Parameter] public EventCallback OnClosedCallback { get; set; }

    /// <summary>
    /// Whatever the caller passed to <see cref="ShowAsync"/> to recognise the item on closing.
    /// </summary>
    public object? TagData { get; private set; }

    /// <summary>
    /// The item's attachments as they are now, after any addition or deletion.
    /// </summary>
    public IEnumerable<Attachment> CurrentItemAttachments => _attachments;

    /// <summary>
    /// Set by the reference capture in BuildRenderTree and null until the first render, which is
    /// why HandleAddClicked calls it null-conditionally.
    /// </summary>
    private UploadAttachmentsDialog? UploadAttachmentsDialog { get; set; }

    private bool IsVisible { get; set; }

    private bool ReadOnly { get; set; }

    private bool IsAttachmentRequired { get; set; }

    private string Title { get; set; } = string.Empty;

    /// <summary>
    /// Loads the attachments stored under <paramref name="idTarget"/> for the target type and
    /// shows them. With <paramref name="isAttachmentRequired"/> an empty list is flagged.
    /// </summary>
    public async Task ShowAsync(long idDomain, long idCompany, long idCompaniesGroup, string idTarget, AttachmentTargetType targetType,
        string title, bool isAttachmentRequired = false, object? tagData = null, bool readOnly = false)
    {
        _idCompany = idCompany;
        _idTarget = idTarget;
        _targetType = targetType;
        Title = title;
        IsAttachmentRequired = isAttachmentRequired;
        TagData = tagData;
        ReadOnly = readOnly;

        // Emptied before loading so that rows of a previously shown item never appear beside the
        // new ones, even when the load adds nothing.
        _attachments.Clear();
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            _attachments.AddRange(await AttachmentRpc.GetAttachmentsByStoreKeyAndTargetTypeAsync(idCompany, idTarget, targetType));
        });

        // The dialog becomes visible only after the load has finished, so the window opens with
        // its list already filled.
        IsVisible = true;
        StateHasChanged();
    }

    private void HandleAddClicked()
    {
        // Uploaded attachments come back through this callback and are appended to the local list.
        // The list is not reloaded from the server, and the re-render shows the new rows.
        UploadAttachmentsDialog?.Show(_idCompany, null, _idTarget, _targetType, attachments =>
        {
            _attachments.AddRange(attachments);
            StateHasChanged();
            return Task.CompletedTask;
        });
    }

    private async Task HandleDownloadClicked(Attachment attachment)
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            // A fresh download URL is requested from the server on every click and handed to the
            // URL service, which starts the download.
            UrlService.DownloadFromUrl(await AttachmentRpc.GetAttachmentDownloadUrlAsync(attachment.Id));
        });
    }

    private void HandleDeleteClicked(Attachment attachment)
    {
        // Nothing is deleted until the user confirms, and a refusal returns before any server
        // call.
        AppCommons.GlobalDialogsState.ShowConfirmDelete(new[] { attachment.Name }, async confirmed =>
        {
            if (!confirmed)
                return;

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                await AttachmentRpc.DeleteAttachmentAsync(attachment.Id);
                // The row is removed locally only after the server delete has completed without
                // throwing, so a failed delete leaves the row in the list.
                _attachments.Remove(attachment);
            });
            // Re-renders explicitly because this code runs inside the confirmation callback, not
            // inside a click handler of this dialog.
            StateHasChanged();
        });
    }

    private async Task CloseAsync()
    {
        // The dialog is hidden before the callback runs, so by the time the caller handles the
        // close, TagData and CurrentItemAttachments already hold the final state.
        IsVisible = false;
        await OnClosedCallback.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The upload dialog is rendered before the visibility check, so its reference exists even
        // while this dialog is hidden.
        builder.OpenComponent<UploadAttachmentsDialog>(0);
        builder.AddComponentReferenceCapture(1, value => UploadAttachmentsDialog = (UploadAttachmentsDialog)value);
        builder.CloseComponent();

        if (!IsVisible)
            return;

        builder.OpenComponent<AsWindowBase>(2);
        builder.AddAttribute(3, "IsModal", true);
        builder.AddAttribute(4, "CssClass", "attachments-management-dialog");
        builder.AddAttribute(5, "IsVisible", IsVisible);
        builder.AddAttribute(6, "ShowClose", true);
        // The window's closing hook takes a plain Action, so the async close is started and its
        // task discarded.
        builder.AddAttribute(7, "OnClosing", (Action)(() => _ = CloseAsync()));
        // The window title is the shared attachments label, a dash, and the title the caller
        // passed.
        builder.AddAttribute(8, "Title", new RenderFragment(titleBuilder => titleBuilder.AddContent(9, $"{AppStrings.Commons_Attachments} - {Title}")));
        builder.AddAttribute(10, "Content", new RenderFragment(contentBuilder =>
        {
            // Read-only mode hides this Add button and each row's Delete button further down,
            // while Download stays available.
            if (!ReadOnly)
            {
                contentBuilder.OpenComponent<AsButton>(11);
                contentBuilder.AddAttribute(12, "IconClass", "fas fa-plus");
                contentBuilder.AddAttribute(13, "Title", AppStrings.Commons_Add);
                contentBuilder.AddAttribute(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddClicked));
                contentBuilder.CloseComponent();
            }

            contentBuilder.OpenElement(15, "table");
            contentBuilder.AddAttribute(16, "class", "attachments-management-dialog__list");
            foreach (var attachment in _attachments)
            {
                contentBuilder.OpenElement(17, "tr");
                // Keyed by the attachment object so that, after a deletion, the remaining rows
                // keep their own buttons instead of being reused by position.
                contentBuilder.SetKey(attachment);
                contentBuilder.OpenElement(18, "td");
                contentBuilder.AddContent(19, attachment.Name);
                contentBuilder.CloseElement();
                contentBuilder.OpenElement(20, "td");
                contentBuilder.AddContent(21, attachment.Description);
                contentBuilder.CloseElement();
                contentBuilder.OpenElement(22, "td");
                // The size is shown in human-readable binary units through the shared formatter.
                contentBuilder.AddContent(23, UtilFormat.BinarySizeDescription(attachment.Size));
                contentBuilder.CloseElement();
                contentBuilder.OpenElement(24, "td");
                contentBuilder.OpenComponent<AsButton>(25);
                contentBuilder.AddAttribute(26, "IconClass", "fas fa-download");
                contentBuilder.AddAttribute(27, "Title", AppStrings.Commons_Download);
                contentBuilder.AddAttribute(28, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleDownloadClicked(attachment)));
                contentBuilder.CloseComponent();
                if (!ReadOnly)
                {
                    contentBuilder.OpenComponent<AsButton>(29);
                    contentBuilder.AddAttribute(30, "IconClass", "fas fa-trash");
                    contentBuilder.AddAttribute(31, "Title", AppStrings.Commons_Delete);
                    contentBuilder.AddAttribute(32, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleDeleteClicked(attachment)));
                    contentBuilder.CloseComponent();
                }
                contentBuilder.CloseElement();
                contentBuilder.CloseElement();
            }
            contentBuilder.CloseElement();

            // When the caller marked an attachment as required, the empty-list message becomes a
            // required-field error with error styling.
            if (!_attachments.Any())
            {
                contentBuilder.OpenElement(33, "div");
                contentBuilder.AddAttribute(34, "class", IsAttachmentRequired ? "attachments-management-dialog__empty color-error" : "attachments-management-dialog__empty");
                contentBuilder.AddContent(35, IsAttachmentRequired ? AppStrings.Validation_FieldRequired : AppStrings.Commons_NoDataToShow);
                contentBuilder.CloseElement();
            }

            // This button and the window's close icon both end in CloseAsync.
            contentBuilder.OpenComponent<CloseWindowButton>(36);
            contentBuilder.AddAttribute(37, "OnClick", EventCallback.Factory.Create(this, CloseAsync));
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
