/*
 * Displays one user notification in a modal window and records that the user has seen it. Show
 * stores the notification. If its recipient has no Shown date yet, Show stamps the current time
 * and saves the recipient through IUserNotificationRpc inside the facade's Processing wrapper, and
 * then it makes the window visible. The title bar joins a fixed caption with the creation date and
 * time. The body is HTML-encoded and its line breaks are turned into <br/> tags.
 */
namespace Zenrinia.Spa.Views.Components.Application.UserNotifications
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Gallerio.Zenrinia.DomainModel.Application;
    using System.Net;
    using Zenrinia.Commons.Util;
    using Zenrinia.Spa.Model.Application.UserNotifications;
    using Zenrinia.Spa.Resources;
    using Zenrinia.Spa.Rpc.Application.UserNotifications;
    using Zenrinia.Spa.Services.Application;
    using Zenrinia.Spa.State;
    using Zenrinia.Spa.Views.Bases.Window;

    public sealed class SingleUserNotificationDialog : ComponentBase
    {
        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IUserNotificationRpc UserNotificationRpc { get; set; }

        private bool IsVisible { get; set; }

        /// <summary>
        /// Starts as an empty instance. Nothing reads it before Show, because BuildRenderTree
        /// returns early while the dialog is hidden.
        /// </summary>
        private UserNotificationInfo NotificationInfo { get; set; } = new UserNotificationInfo();

        private string GetNotificationDateTime()
        {
            UserNotification notification = this.NotificationInfo.Notification;
            // Both parts use the current culture's short date and time formats.
            return $"{notification.Created.ToShortDateString()} - {notification.Created.ToShortTimeString()}";
        }

        private MarkupString GetBodyAsHtml()
        {
            // Encoding comes first so the body's own markup shows as text while the <br/> tags
            // added afterwards stay real markup. For example, "a<b\r\nc" becomes "a&lt;b<br/>c".
            // Only CRLF pairs become breaks, and a lone \n passes through unchanged.
            return new MarkupString(WebUtility.HtmlEncode(this.NotificationInfo.Notification.Body).Replace("\r\n", "<br/>"));
        }

        /// <summary>
        /// The info object is the same instance a UserNotificationCard passes up, so stamping
        /// Recipient.Shown here also changes that card's read state the next time it renders. Show
        /// is async void, so callers cannot await it, and the window opens only after the save
        /// wrapper returns.
        /// </summary>
        public async void Show(UserNotificationInfo info)
        {
            this.NotificationInfo = info;
            if (UtilDateTime.IsEmptyDate(info.Recipient.Shown))
            {
                await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                    RequestedOperationType.Processing,
                    async () =>
                    {
                        info.Recipient.Shown = UtilDateTime.Now;
                        await this.UserNotificationRpc.SaveUserNotificationRecipientAsync(info.Recipient);
                    });
            }

            this.IsVisible = true;
            this.StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!this.IsVisible)
            {
                return;
            }

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "single-user-notification-dialog");
            builder.AddAttribute(3, "IsVisible", this.IsVisible);
            builder.AddAttribute(4, "Sizable", false);
            builder.AddAttribute(5, "ShowClose", true);
            builder.AddAttribute(6, "Title", new RenderFragment(titleBuilder =>
            {
                titleBuilder.AddContent(7, AppStrings.SingleUserNotificationDialog_Title);
                titleBuilder.AddContent(8, " - ");
                titleBuilder.AddContent(9, this.GetNotificationDateTime());
            }));
            builder.AddAttribute(10, "Content", new RenderFragment(contentBuilder =>
            {
                contentBuilder.OpenElement(11, "div");
                contentBuilder.AddAttribute(12, "class", "single-user-notification-dialog__content");

                contentBuilder.OpenElement(13, "div");
                contentBuilder.AddAttribute(14, "class", "single-user-notification-dialog__header");
                contentBuilder.OpenElement(15, "div");
                contentBuilder.AddAttribute(16, "class", "single-user-notification-dialog__title");
                contentBuilder.OpenElement(17, "label");
                contentBuilder.AddContent(18, this.NotificationInfo.Notification.Title);
                contentBuilder.CloseElement();
                contentBuilder.CloseElement();
                contentBuilder.CloseElement();

                contentBuilder.OpenElement(20, "div");
                contentBuilder.AddAttribute(21, "class", "single-user-notification-dialog__body");
                contentBuilder.AddContent(22, this.GetBodyAsHtml());
                contentBuilder.CloseElement();

                contentBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
