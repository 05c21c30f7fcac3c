/*
 * Renders one entry of the notifications list as a card. It holds a type icon, the creation date
 * and time, the title (marked unread while the recipient has no Shown value), a shortened body and
 * an Open button. Clicking the button sends this card's UserNotificationInfo back through the
 * ShowUserNotificationRequested callback, and the parent decides which dialog opens. The card
 * keeps no state beyond its two parameters.
 */
namespace Zenrinia.Spa.Views.Components.Application.UserNotifications
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Gallerio.Zenrinia.DomainModel.Application;
    using System.Threading.Tasks;
    using Zenrinia.Spa.Model.Application.UserNotifications;
    using Zenrinia.Spa.Resources;
    using Zenrinia.Spa.Util;
    using Zenrinia.Spa.Views.Bases.Buttons;

    public sealed class UserNotificationCard : ComponentBase
    {
        /// <summary>
        /// Every helper reads through this parameter without null checks, so rendering needs a
        /// notification, its recipient and its body to be present.
        /// </summary>
        [Parameter]
        public UserNotificationInfo Notification { get; set; }

        [Parameter]
        public EventCallback<UserNotificationInfo> ShowUserNotificationRequested { get; set; }

        private async Task HandleMessageOpenClicked()
        {
            await this.ShowUserNotificationRequested.InvokeAsync(this.Notification);
        }

        /// <summary>
        /// Read state depends only on whether Recipient.Shown has a value.
        /// SingleUserNotificationDialog.Show can set that value when it opens the message.
        /// </summary>
        private bool Shown()
        {
            return this.Notification.Recipient.Shown.HasValue;
        }

        private string GetNotificationTitle()
        {
            return this.Notification.Notification.Title;
        }

        private string GetNotificationMetadata()
        {
            UserNotification notification = this.Notification.Notification;
            return $"{notification.Created.ToShortDateString()} - {notification.Created.ToShortTimeString()}";
        }

        private string GetNotificationDetails()
        {
            string details = this.Notification.Notification.Body;
            // Bodies longer than 75 characters are cut to their first 75 characters and get "..."
            // added. A 120-character body therefore shows as 78 characters, while a body of
            // exactly 75 is left whole.
            if(details.Length > 75)
            {
                details = details.Substring(0, 75) + "...";
            }
            return details;
        }

        private string GetNotificationIcon()
        {
            return UserNotificationIconSelectionHelper.GetNotificationIcon(this.Notification.Notification);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "user-notification-card card");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "user-notification-card__header card-header");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "user-notification-card__user-notification-icon");
            builder.OpenElement(6, "i");
            // The icon classes from UserNotificationIconSelectionHelper pass through
            // CssClasses.Info and get " fa-2x" appended to enlarge the icon.
            builder.AddAttribute(7, "class", CssClasses.Info(new string[] { this.GetNotificationIcon() }) + " fa-2x");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "user-notification-card__user-notification-info");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "user-notification-card__user-notification-data");

            // The unread modifier is added only while Shown() is false, so the stylesheet can set
            // unread titles apart.
            string titleClass = "user-notification-card__user-notification-title";
            if (!this.Shown())
            {
                titleClass += " user-notification-card__user-notification-title--unread";
            }

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "user-notification-card__user-notification-metadata");
            builder.AddContent(15, this.GetNotificationMetadata());
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", titleClass);
            builder.AddContent(19, this.GetNotificationTitle());
            builder.CloseElement();

            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "user-notification-card__user-notification-details");
            builder.AddContent(23, this.GetNotificationDetails());
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "user-notification-card__download-button");
            builder.OpenComponent<AsButton>(27);
            builder.AddAttribute(28, "CssClass", "color-success");
            builder.AddAttribute(29, "IconClass", "fas fa-envelope-open-text");
            // Creating the callback with this component as receiver makes Blazor re-render the
            // card after the click handler finishes.
            builder.AddAttribute(30, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, this.HandleMessageOpenClicked));
            builder.AddAttribute(31, "ChildContent", new RenderFragment(buttonBuilder =>
            {
                buttonBuilder.AddContent(32, AppStrings.Commons_Open);
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
