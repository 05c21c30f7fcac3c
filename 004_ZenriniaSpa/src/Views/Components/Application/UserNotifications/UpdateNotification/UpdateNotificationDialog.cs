using System.Net;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Application.UserNotifications;
using Zenrinia.Spa.Rpc.Application.UserNotifications;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Application.UserNotifications.UpdateNotification;

/// <summary>
/// Modal showing a notification about an update of the application or its data: its title and
/// body, with one button that closes it. Closing records the time it was shown, so it is not shown again, and then
/// calls <see cref="Closed"/>.
/// </summary>
public sealed class UpdateNotificationDialog : ComponentBase
{
    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject] private IUserNotificationRpc UserNotificationRpc { get; set; } = null!;

    [Parameter] public Action? Closed { get; set; }

    private bool IsVisible { get; set; }

    private UserNotificationInfo NotificationInfo { get; set; } = new UserNotificationInfo();

    public void Show(UserNotificationInfo info)
    {
        NotificationInfo = info;
        IsVisible = true;
        StateHasChanged();
    }

    private async void Close()
    {
        IsVisible = false;
        StateHasChanged();
        // As the single notification dialog does on opening.
        if (UtilDateTime.IsEmptyDate(NotificationInfo.Recipient.Shown))
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                NotificationInfo.Recipient.Shown = UtilDateTime.Now;
                await UserNotificationRpc.SaveUserNotificationRecipientAsync(NotificationInfo.Recipient);
            });
        }

        Closed?.Invoke();
    }

    private MarkupString GetBodyAsHtml()
    {
        // Encoded first, so that only the inserted line breaks reach the page as markup.
        return new MarkupString(WebUtility.HtmlEncode(NotificationInfo.Notification.Body).Replace("\r\n", "<br/>"));
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
            return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "update-notification-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "ShowClose", true);
        builder.AddAttribute(5, "OnClosing", Close);
        builder.AddAttribute(6, "Title", new RenderFragment(titleBuilder => titleBuilder.AddContent(7, NotificationInfo.Notification.Title)));
        builder.AddAttribute(8, "Content", new RenderFragment(contentBuilder =>
        {
            contentBuilder.OpenElement(9, "div");
            contentBuilder.AddAttribute(10, "class", "update-notification-dialog__body");
            contentBuilder.AddContent(11, GetBodyAsHtml());
            contentBuilder.CloseElement();

            contentBuilder.OpenComponent<DefaultWindowButtons>(12);
            contentBuilder.AddAttribute(13, "OnClickOk", EventCallback.Factory.Create(this, Close));
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
