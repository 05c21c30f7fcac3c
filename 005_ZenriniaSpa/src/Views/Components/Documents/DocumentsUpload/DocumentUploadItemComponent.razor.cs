/*
 * Renders one entry of a document upload list: its title, an Upload/Retry button, a Remove button,
 * an icon for the upload state, a progress label and at most one message. The component does no
 * uploading or removing itself. Both buttons only pass its Document to callbacks supplied by the
 * parent, which owns the item and changes its state. The markup reflects the item's state on each
 * render.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.JsInterop.Util.Upload;
using Zenrinia.Spa.Views.Bases.Buttons;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentsUpload
{
    public class DocumentUploadItemComponent : ComponentBase
    {
        /// <summary>
        /// The default item titled "-" lets the component render before a parent supplies one.
        /// </summary>
        [Parameter] public DocumentUploadItem Document { get; set; } = new DocumentUploadItem("-");

        /// <summary>
        /// Invoked with Document when the upload or retry button is clicked; when null, the click
        /// does nothing.
        /// </summary>
        [Parameter] public Action<DocumentUploadItem>? UploadDocumentRequested { get; set; }

        [Parameter] public Action<DocumentUploadItem>? RemoveDocumentRequested { get; set; }

        /// <summary>
        /// Gates both buttons; the upload button has further conditions below.
        /// </summary>
        [Parameter] public bool IsEnabled { get; set; }

        /// <summary>
        /// Example: with IsEnabled true and a valid item, a Fault state gives an enabled Retry
        /// button, while a Completed state disables it. An invalid item can never be uploaded.
        /// </summary>
        private bool IsUploadButtonEnabled => IsEnabled && Document.IsValid && Document.State != UploadingState.Completed;

        /// <summary>
        /// Retry is shown only after a fault; every other state uses the Upload label.
        /// </summary>
        private string UploadButtonTitle => Document.State == UploadingState.Fault ? AppStrings.Commons_Retry : AppStrings.Commons_Upload;

        private void HandleUploadButtonClicked()
        {
            UploadDocumentRequested?.Invoke(Document);
        }

        private void HandleRemoveButtonClicked()
        {
            RemoveDocumentRequested?.Invoke(Document);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "document-upload-item__container");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "document-upload-item__top");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "document-upload-item__title");
            builder.AddContent(6, Document.Title);
            builder.CloseElement();

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "document-upload-item__buttons");

            builder.OpenComponent<AsButton>(10);
            builder.AddAttribute(11, "ButtonType", AsButtonType.Primary);
            builder.AddAttribute(12, "CssClass", "document-upload-item__upload-button");
            builder.AddAttribute(13, "Icon", "upload");
            builder.AddAttribute(14, "IsEnabled", IsUploadButtonEnabled);
            builder.AddAttribute(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleUploadButtonClicked));
            // The button's content is the label chosen by UploadButtonTitle.
            builder.AddAttribute(16, "ChildContent", (RenderFragment)(content => content.AddContent(17, UploadButtonTitle)));
            builder.CloseComponent();

            builder.OpenComponent<AsButton>(19);
            builder.AddAttribute(20, "Icon", "times");
            builder.AddAttribute(21, "Title", AppStrings.Commons_Remove);
            builder.AddAttribute(22, "CssClass", "as-icon-button");
            builder.AddAttribute(23, "IsEnabled", IsEnabled);
            builder.AddAttribute(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRemoveButtonClicked));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "document-upload-item__bottom");

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "document-upload-item__bottom-left");

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "document-upload-item__icons");
            // Maps each state to an icon; any other state value leaves the icons container empty.
            // Completed and Ready share the check-circle icon and differ only by colour class.
            if (Document.State == UploadingState.Completed)
            {
                builder.OpenElement(32, "i");
                builder.AddAttribute(33, "class", "fas fa-check-circle as-color-success");
                builder.CloseElement();
            }
            else if (Document.State == UploadingState.Fault)
            {
                builder.OpenElement(34, "i");
                builder.AddAttribute(35, "class", "fas fa-exclamation-circle as-color-error");
                builder.CloseElement();
            }
            else if (Document.State == UploadingState.Cancelled)
            {
                builder.OpenElement(36, "i");
                builder.AddAttribute(37, "class", "fas fa-ban as-color-error");
                builder.CloseElement();
            }
            else if (Document.State == UploadingState.Uploading)
            {
                builder.OpenElement(38, "i");
                builder.AddAttribute(39, "class", "fas fa-cloud-upload-alt as-color-success");
                builder.CloseElement();
            }
            else if (Document.State == UploadingState.Ready)
            {
                builder.OpenElement(40, "i");
                builder.AddAttribute(41, "class", "fas fa-check-circle as-color-disabled");
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "document-upload-item__info");
            // The item supplies the progress text already formatted.
            builder.AddContent(45, Document.ProgressLabel);
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "document-upload-item__bottom-right");
            // At most one message is shown, in priority order: validation error, then upload
            // error, then warning. Blank or whitespace-only text counts as absent.
            if (!string.IsNullOrWhiteSpace(Document.ValidationError))
            {
                builder.OpenElement(49, "span");
                builder.AddAttribute(50, "class", "document-upload-item__error");
                builder.AddContent(51, Document.ValidationError);
                builder.CloseElement();
            }
            else if (!string.IsNullOrWhiteSpace(Document.UploadError))
            {
                builder.OpenElement(52, "span");
                builder.AddAttribute(53, "class", "document-upload-item__error");
                builder.AddContent(54, Document.UploadError);
                builder.CloseElement();
            }
            else if (!string.IsNullOrWhiteSpace(Document.UploadWarning))
            {
                builder.OpenElement(55, "span");
                builder.AddAttribute(56, "class", "document-upload-item__warning");
                builder.OpenElement(57, "i");
                builder.AddAttribute(58, "class", "fas fa-exclamation-triangle as-color-warning");
                builder.CloseElement();
                // Adds a space between the warning icon and its text.
                builder.AddMarkupContent(59, " ");
                builder.AddContent(60, Document.UploadWarning);
                builder.CloseElement();
            }

            // Independent of the message chain above: the details link appears whenever details
            // text exists, beside any message or none.
            if (!string.IsNullOrWhiteSpace(Document.UploadErrorDetails))
            {
                builder.OpenElement(61, "a");
                builder.AddAttribute(62, "href", "#");
                builder.AddAttribute(63, "class", "as-color-error");
                // Wraps the lowercased details text in parentheses followed by an ellipsis.
                builder.AddContent(64, "(" + AppStrings.Commons_Details.ToLower() + "...)");
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
