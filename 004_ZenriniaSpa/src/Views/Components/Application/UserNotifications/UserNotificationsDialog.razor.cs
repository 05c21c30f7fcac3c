/*
 * Lists the current user's notifications in a modal window and routes each opened entry to a
 * detail dialog. Show loads the list inside the facade's LoadingData wrapper and then makes the
 * window visible. Loading sorts the list newest first and reports the highest notification id to
 * LastNotificationIdLoaded. Each card's Open button calls back here. Update notifications go to
 * UpdateNotificationDialog and all others go to SingleUserNotificationDialog, which are reached
 * through references captured at render.
 */
namespace Zenrinia.Spa.Views.Components.Application.UserNotifications
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Gallerio.Zenrinia.DomainModel.Application;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Zenrinia.Spa.Model.Application.UserNotifications;
    using Zenrinia.Spa.Resources;
    using Zenrinia.Spa.Rpc.Application.UserNotifications;
    using Zenrinia.Spa.Services.Application;
    using Zenrinia.Spa.State;
    using Zenrinia.Spa.Views.Bases.Window;
    using Zenrinia.Spa.Views.Components.Application.UserNotifications.UpdateNotification;

    public sealed class UserNotificationsDialog : ComponentBase
    {
        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IUserNotificationRpc UserNotificationRpc { get; set; }

        [Parameter]
        public Action<long> LastNotificationIdLoaded { get; set; }

        private IEnumerable<UserNotificationInfo> NotificationsInfo { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it stays null until the first
        /// render.
        /// </summary>
        private SingleUserNotificationDialog SingleUserNotificationDialog { get; set; }

        private UpdateNotificationDialog UpdateNotificationDialog { get; set; }

        private bool IsVisible { get; set; }

        private void ShowUserNotificationRequested(UserNotificationInfo info)
        {
            // The null-conditional calls skip the request while a dialog reference has not been
            // captured yet.
            if (info.Notification.NotificationType == UserNotificationType.UpdatesNotification)
            {
                UpdateNotificationDialog?.Show(info);
                return;
            }

            this.SingleUserNotificationDialog?.Show(info);
        }

        private async Task LoadUserNotificationsAsync()
        {
            long userId = this.AppCommons.AppContext.IdUser;
            UserNotificationInfo[] notificationsInfo = await this.UserNotificationRpc.GetUserNotificationsAsync(userId, null, null);
            // ToArray fixes the sorted order once, so the later Any, Max and foreach all read the
            // same array instead of sorting again on each enumeration.
            this.NotificationsInfo = notificationsInfo.OrderByDescending(o => o.Notification.Created).ToArray();
            // The Any check matters because Max throws InvalidOperationException on an empty
            // sequence. The reported id is the largest Id, not the first entry's. With id 9
            // created first and id 7 created later, the list shows 7 then 9, but 9 is reported.
            if (this.LastNotificationIdLoaded != null && this.NotificationsInfo.Any())
            {
                long lastNotificationId = this.NotificationsInfo.Max(o => o.Notification.Id);
                this.LastNotificationIdLoaded?.Invoke(lastNotificationId);
            }
        }

        /// <summary>
        /// Show is async void, so callers fire and forget. The window becomes visible only after
        /// the load wrapper returns. StateHasChanged is needed because a call from another
        /// component does not re-render this one by itself.
        /// </summary>
        public async void Show()
        {
            await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                async () => await this.LoadUserNotificationsAsync()
              );

            this.IsVisible = true;
            this.StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (this.IsVisible)
            {
                builder.OpenComponent<AsWindowBase>(0);
                builder.AddAttribute(1, "Width", "700px");
                builder.AddAttribute(2, "Height", "600px");
                builder.AddAttribute(3, "IsModal", true);
                builder.AddAttribute(4, "CssClass", "user-notifications-dialog");
                builder.AddAttribute(5, "IsVisible", this.IsVisible);
                builder.AddAttribute(6, "ShowClose", true);
                builder.AddAttribute(7, "Title", new RenderFragment(titleBuilder =>
                {
                    titleBuilder.AddContent(8, AppStrings.UserNotificationsDialog_Title);
                }));
                builder.AddAttribute(9, "Content", new RenderFragment(contentBuilder =>
                {
                    contentBuilder.OpenElement(10, "div");
                    contentBuilder.AddAttribute(11, "class", "user-notifications-dialog__content");
                    contentBuilder.OpenElement(12, "div");
                    contentBuilder.AddAttribute(13, "class", "user-notifications-dialog__list");

                    // The null check covers a list that was never loaded. An empty result shows
                    // the no-notifications message instead of cards.
                    bool hasNotifications = this.NotificationsInfo != null && this.NotificationsInfo.Any();
                    if (hasNotifications)
                    {
                        foreach (UserNotificationInfo info in this.NotificationsInfo)
                        {
                            contentBuilder.OpenComponent<UserNotificationCard>(14);
                            contentBuilder.AddAttribute(15, "Notification", info);
                            // Binding the callback to this component lets each card's Open click
                            // reach ShowUserNotificationRequested and then re-render this dialog.
                            contentBuilder.AddAttribute(16, "ShowUserNotificationRequested", EventCallback.Factory.Create<UserNotificationInfo>(this, this.ShowUserNotificationRequested));
                            contentBuilder.CloseComponent();
                        }
                    }
                    else
                    {
                        contentBuilder.OpenElement(17, "div");
                        contentBuilder.AddAttribute(18, "class", "user-notifications-dialog__no-notifications");
                        contentBuilder.AddContent(19, AppStrings.UserNotificationsDialog_NoNotificationsToShow);
                        contentBuilder.CloseElement();
                    }

                    contentBuilder.CloseElement();
                    contentBuilder.CloseElement();
                }));
                builder.CloseComponent();
            }

            // Both detail dialogs render outside the IsVisible block, so they and their captured
            // references exist even while the list window is hidden. SingleUserNotificationDialog
            // itself draws nothing until its Show is called.
            builder.OpenComponent<SingleUserNotificationDialog>(20);
            builder.AddComponentReferenceCapture(21, reference => this.SingleUserNotificationDialog = (SingleUserNotificationDialog)reference);
            builder.CloseComponent();

            builder.OpenComponent<UpdateNotificationDialog>(23);
            builder.AddComponentReferenceCapture(24, reference => this.UpdateNotificationDialog = (UpdateNotificationDialog)reference);
            builder.CloseComponent();
        }
    }
}
